/*
 * Runs a set of popups under one canvas and hands their button presses on to the scene's
 * BadManager_Game. Awake publishes the instance in the static Instance field and finds three child
 * popups by name, and Start then hides every child. ShowPage switches one popup on or off and
 * reports whether it was already open; when it was not, it calls
 * ExternalAndroidController.Inter.ObAd(). Button handlers either hide a popup or record a type and
 * pass it to ObAd. ShowVideoAdRetrunGet sends a type, or the last recorded one, to
 * BadManager_Game.
 */
using UnityEngine;
using UnityEngine.UI;

public class Adsmanager : MonoBehaviour {


    private GameObject Bg;
    private GameObject resultDouble;
    private GameObject freeBullte;
    private GameObject buyWeapon;
    /// <summary>
    /// Set by ShowVideo; ShowVideoAdRetrunGet falls back to it when called with an empty string.
    /// </summary>
    private string adType = string.Empty;

    /// <summary>
    /// Each Awake overwrites this, so the most recently awoken instance is the one used;
    /// BadManager_Game loads the AdsCanvas prefab while it is null.
    /// </summary>
    public static Adsmanager Instance = null;
    private void Awake () {
        Instance = this;
        // Each child must exist under these exact names, or reading .gameObject on the null
        // Transform throws.
        Bg = transform.Find ( "bg" ).gameObject;
        resultDouble = transform.Find ( "Double" ).gameObject;
        freeBullte = transform.Find ( "FreeBullte" ).gameObject;
        buyWeapon = transform.Find ( "tips-buyweapon" ).gameObject;
    }

    // Start is called before the first frame update
    void Start() {
        // Hides every direct child, including bg, so all popups start closed whatever the scene's
        // saved state.
        for ( int i = 0; i < transform.childCount; i++ ) {
            transform.GetChild ( i ).gameObject.SetActive ( false );
        }
    }

    /// <summary>
    /// Returns the chosen popup's activeSelf from before the change; an unknown type leaves open
    /// equal to active. Example: ShowPage("Result", true) on a hidden popup gives open = false, so
    /// ObAd() is called and false is returned.
    /// </summary>
    public bool ShowPage ( string type , bool active = true ) {
        var open = active;
        switch ( type ) {
            case "Result":
                open = resultDouble.activeSelf;
                resultDouble.SetActive ( active );
                break;

            case "FreeBullte":
                open = freeBullte.activeSelf;
                freeBullte.SetActive ( active );
                break;

            case "BuyWeapon":
                open = buyWeapon.activeSelf;
                buyWeapon.SetActive ( active );
                break;

        }
        if ( ! open ) {
            ExternalAndroidController.Inter.ObAd ();
        }
        return open;
    }

    void ShowVideo ( string type ) {
        Debug.Log ( "Adsmanager - showvideo" );
        adType = type;
        ExternalAndroidController.Inter.ObAd ( type );
    }

    private void onclick () {
    }
    public void Onclick_WitchVideo () {
        onclick ();
        ShowVideo ( "GamePage_DoubleGet" );
    }
    public void Onclick_clearWitchVideo () {
        onclick ();
        resultDouble.SetActive ( false );
    }
    public void Onclick_FreeBullte () {
        onclick ();
        ShowVideo ( "GamePage_FreeBullte" );
    }
    public void Onclick_clearFreeBullte () {
        onclick ();
        freeBullte.SetActive ( false );
    }
    public void Onclick_clearBuyWeapon () {
        onclick ();
        buyWeapon.SetActive ( false );
    }

    /// <summary>
    /// Example: after Onclick_FreeBullte, ShowVideoAdRetrunGet() passes "GamePage_FreeBullte". A
    /// BadManager_Game must be present in the loaded scenes.
    /// </summary>
    public void ShowVideoAdRetrunGet ( string type = "" ) {
        if ( type == string.Empty ) {
            type = adType;
        }
        FindObjectOfType<BadManager_Game> ().ShowVideoAdRetrunGet ( type );
    }


}
