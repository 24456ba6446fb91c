/*
 * Handles the game scene's reward types. Start creates one Adsmanager from the AdsCanvas prefab in
 * Resources if none exists. ShowVideo opens an Adsmanager popup or passes the type to
 * ExternalAndroidController.Inter.ObAd. ShowVideoAdRetrunGet, reached through Adsmanager, applies
 * the reward for a type to the current weapon, the player or the cash total, then closes the
 * popup. Objects are looked up by name ("ButtonPad", "GameController", "FPS Player", "GameOver"),
 * so those must exist and be active.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadManager_Game : MonoBehaviour {

    private void Awake () {

    }
    // Start is called before the first frame update
    void Start () {
        // Unity's bool conversion treats a destroyed Adsmanager as missing too; the new prefab's
        // Awake sets Instance again.
        if ( ! Adsmanager.Instance ) {
            //仅仅实例化1个 AdsCanvas
            GameObject prefab = Resources.Load<GameObject> ( "AdsCanvas" );
            Instantiate ( prefab );
        }
    }

    // Update is called once per frame
    void Update () {
    }

    public void ShowVideo ( string type ) {

        // FreeBullte opens its popup and still reaches ObAd(type) through break; DoubleGet returns
        // after opening Result, so it skips that call.
        switch ( type ) {
            case "GamePage_FreeBullte":
                Adsmanager.Instance.ShowPage ( "FreeBullte" , true );
                break;
            case "GamePage_Resurgence": //观看视频原地复活

                break;
            case "GamePage_DoubleGet": //双倍获取金币
                Adsmanager.Instance.ShowPage ( "Result" , true );
                return;
            default:
                break;
        }
        ExternalAndroidController.Inter.ObAd ( type );
    }
    public void ShowVideoAdRetrunGet ( string type ) {
        switch ( type ) {
            //玩家通过观看视频免费获取20发子弹
            case "GamePage_FreeBullte":
                // currentWeapon is filled only after Game_GetTherWeaper's one-second delay.
                Game_GetTherWeaper.currentWeapon.AddButtle ( 20 );
                GameObject.Find ( "ButtonPad" ).SendMessage ( "ShowAddBulletLogo" , false );
                GameObject.Find ( "GameController" ).SendMessage ( "ReloadGame" );
                Adsmanager.Instance.ShowPage ( "FreeBullte" , false );
                break;
            case "GamePage_Resurgence": //玩家死亡后观看视频复活 HP100
                // HitPoints is restored before Resurgence runs.
                GameObject.Find ( "FPS Player" ).GetComponent<FPSPlayer> ().HitPoints = 100;
                GameObject.Find ( "FPS Player" ).GetComponent<FPSPlayer> ().Resurgence ();
                GameObject.Find ( "GameController" ).SendMessage ( "ReloadGame" );
                // GameObject.Find returns only active objects, so GameOver has to be showing when
                // this branch runs.
                GameObject.Find ( "GameOver" ).SetActive ( false );
                Game_GetTherWeaper.currentWeapon.gameObject.SetActive ( true );
                break;
            case "GamePage_DoubleGet": //玩家死亡后获得双倍金币奖励
                // Adds winReward to CurrentCash once more, on top of whatever was already granted.
                Prefs.Instance.CurrentCash += GameObject.Find ( "GameController" ).GetComponent<GameController> ().winReward;
                Adsmanager.Instance.ShowPage ( "Result" , false );
                break;
            default:
                break;
        }

    }

}
