/*
 * Runs the level-select page. LoadLevel starts an async scene load with activation held back,
 * shares it through BadManager_Level.async, shows the weapon hint and refreshes button states from
 * PlayerPrefs. payWeapon and payLevel save the chosen item and call
 * ExternalAndroidController.Inter.OBLB; CallPay and CallUnlockLevel then apply the result. CallPay
 * and CloseHint release the held scene, so LoadLevel must run first to set Asy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelPageOther : MonoBehaviour {
    public GameObject Levels;
    public GameObject WeaponHint;
    [HideInInspector]
    public string weaponName;
    [SerializeField]
    private GameObject UnlockPrice_6;
    [SerializeField]
    private Weapon[] guns;
    [SerializeField]
    private GameObject[] gunBtns;

    [SerializeField]
    public GameObject[] levelBtns;
    public static AsyncOperation Asy;
    void Start(){
        
    }

    public void UpdateWeaponHint () {
        ExternalAndroidController.Inter.OBQR ( "1" );
        // Keys HasWeaponNumber1 to 3 map to gunBtns[0] to [2]; an owned weapon hides its button,
        // so gunBtns needs at least three entries.
        for ( int i = 1; i < 4; i++ ) {
            if ( PlayerPrefs.GetInt ( "HasWeaponNumber" + i ) == 1 ) {
                gunBtns[i - 1].SetActive ( false );
            }
        }
        // Level i counts from 1. Example: a nonzero complete2 hides LockImg2 and shows Text2 under
        // levelBtns[1].
        for ( int i = 1; i < levelBtns.Length + 1; i++ ) {
            if ( PlayerPrefs.GetInt ( "complete" + i ) != 0 ) {
                GameObject btn = levelBtns[i - 1];
                btn.transform.Find ( "LockImg" + i ).gameObject.SetActive ( false );
                btn.transform.Find ( "Text" + i ).gameObject.SetActive ( true );
            }

        }
    }
    public void LoadLevel ( string scene ) {
        Asy = SceneManager.LoadSceneAsync ( scene );
        // The load runs but the scene waits until CallPay, CloseHint or BadManager_Level sets this
        // to true.
        Asy.allowSceneActivation = false;
        BadManager_Level.async = Asy;
        WeaponHint.SetActive ( true );
        UpdateWeaponHint ();
    }
    public void payWeapon ( string name ) {
        // CallPay reads this field later to decide which weapon to grant.
        weaponName = name;
        PlayerPrefs.SetString ( "QLWQ" , weaponName );
        ExternalAndroidController.Inter.OBLB ( "WeaponLevel" );
    }
    public void payLevel ( int level ) {
        PlayerPrefs.SetInt ( "UnlockLevelNumber" , level );
        ExternalAndroidController.Inter.OBLB ( "UnlockLevel" );
    }
    public void CallPay () {
        // MP5 maps to 1, AK47 to 2, M4 to 3; any other name grants nothing, yet the scene is still
        // released.
        switch ( weaponName ) {
            case "MP5":
                PlayerPrefs.SetInt ( "HasWeaponNumber1" , 1 );
                Prefs.Instance.SelectedWeapon = 1;
                break;
            case "AK47":
                PlayerPrefs.SetInt ( "HasWeaponNumber2" , 1 );
                Prefs.Instance.SelectedWeapon = 2;
                break;
            case "M4":
                PlayerPrefs.SetInt ( "HasWeaponNumber3" , 1 );
                Prefs.Instance.SelectedWeapon = 3;
                break;
            default:
                break;
        }
        Asy.allowSceneActivation = true;
    }
    public void CallUnlockLevel () {
        // Reads back the level saved by payLevel, so it must lie between 1 and levelBtns.Length.
        int levelNum = PlayerPrefs.GetInt ( "UnlockLevelNumber" );
        PlayerPrefs.SetInt ( "complete" + levelNum , 1 );
        GameObject btn = levelBtns[levelNum - 1];
        btn.transform.Find ( "LockImg" + levelNum ).gameObject.SetActive ( false );
        btn.transform.Find ( "Text" + levelNum ).gameObject.SetActive ( true );
    }
    public void CloseHint () {
        Asy.allowSceneActivation = true;
    }
}
