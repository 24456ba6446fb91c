/*
 * Handles rewards and popups on the level page. Bg, LoginBadWd and RandomPropWd are assigned in
 * the Inspector and are hidden together by CloseAllWd. ShowVideoAdRetrunGet grants cash or a
 * random weapon trial for each type, and AdandonBad handles declining; both finish with
 * CloseAllWd. The random prop paths release a scene load that LevelPageOther.LoadLevel started
 * earlier through the shared static async.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadManager_Level : MonoBehaviour {
    /// <summary>
    /// LevelPageOther.LoadLevel assigns this with activation held back; setting
    /// allowSceneActivation to true lets that scene switch in.
    /// </summary>
    public static AsyncOperation async;
    [Header ( "主页窗口" )]
    [SerializeField] private GameObject Bg;
    [SerializeField] private GameObject LoginBadWd;
    [SerializeField] private GameObject RandomPropWd;
    /// <summary>
    /// 关卡页的商店免费领取金币按钮
    /// </summary>
    [SerializeField] private GameObject FreeCoinIcon;
    // Start is called before the first frame update
    void Start () {
    }

    /// <summary>
    /// FreeCoinIcon is left as it is.
    /// </summary>
    public void CloseAllWd () {
        Bg.SetActive ( false );
        RandomPropWd.SetActive ( false );
        LoginBadWd.SetActive ( false );
    }
    public void ShowPropWd () {
        Bg.SetActive ( true );
        RandomPropWd.SetActive ( true );
    }
    public void ShowVideo ( string type ) {
        ExternalAndroidController.Inter.ObAd ( type );
    }

    public void ShowVideoAdRetrunGet ( string type ) {
        // Amounts are 200, 100 and 400; an unknown type grants nothing but still closes the
        // windows.
        switch ( type ) {
            // 商店免费领取 200金币
            case "PropPage_FreeCoin":
                Prefs.Instance.CurrentCash += 200;
                break;
            // 免费领金币 100
            case "MainPage_FreeCoinIcon":
                Prefs.Instance.CurrentCash += 100;
                break;
            // 登录弹窗领取 400金币
            case "MainPage_LoginBad":
                Prefs.Instance.CurrentCash += 400;
                break;
            // 随机道具弹窗获得
            case "MainPage_RandomProp":
                // Saves the current weapon and the TryOutBad flag before replacing it.
                // Random.Range(1, 4) with ints excludes 4, so the pick is 1, 2 or 3, the weapon
                // numbers used in LevelPageOther.CallPay.
                PlayerPrefs.SetInt ( "DefaultWeaponType" , Prefs.Instance.SelectedWeapon );
                PlayerPrefs.SetInt ( "TryOutBad" , 1 );
                Prefs.Instance.SelectedWeapon = Random.Range ( 1 , 4 );
                BadManager_Level.async.allowSceneActivation = true;
                break;

            default:
                break;
        }
        CloseAllWd ();

    }

    public void AdandonBad ( string type ) {
        switch ( type ) {
            // 登录弹窗 放弃 200金币
            case "MainPage_LoginBad":
                // Declining the login popup still pays 200, half of the 400 given after ObAd.
                Prefs.Instance.CurrentCash += 200;
                break;
            // 随机道具弹窗获得
            case "MainPage_RandomProp":
                // Declining lets the pending scene load with the weapon unchanged.
                BadManager_Level.async.allowSceneActivation = true;
                break;

            default:
                break;
        }

        CloseAllWd ();
    }
    /// <summary>
    /// 免费获取100金币
    /// </summary>
    public void ShowAd () {
        ExternalAndroidController.Inter.ObAd ();
    }
}
