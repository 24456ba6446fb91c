// Stand-in for the Android ad and payment SDK bridge: it shows no ad and takes no payment; it logs each call and keeps the last.
using UnityEngine;

public class ExternalAndroidController {
    public static ExternalAndroidController Inter = new ();
    public string call , arg;

    void Ask ( string name , string value = null ) {
        ( call , arg ) = ( name , value );
        Debug.Log ( "Android SDK asked: " + name + " " + value );
    }
    public void ObAd () => Ask ( "ObAd" );
    public void ObAd ( string type ) => Ask ( "ObAd" , type );
    public void OBQR ( string value ) => Ask ( "OBQR" , value );
    public void OBLB ( string value ) => Ask ( "OBLB" , value );
}
