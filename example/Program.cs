// Plays Unity (scenes, frames, taps) and the Android SDK (videos are watched; it never reports a payment).
using System;
using System.Linq;
using UnityEngine;

// Last scene operation the game scene was built for, so Step builds it only once per operation.
AsyncOperation loaded = null;
string[] shown = { "Bg" , "LoginBadWd" , "RandomPropWd" , "WeaponHint" , "MP5" , "AK47" , "Text1" , "Text3" ,
    "Double" , "FreeBullte" , "tips-buyweapon" , "GameOver" , "AddBulletLogo" , "Log" };

// Runs the action, sends ShowVideoAdRetrunGet to reply's object when one is given, runs frames,
// then prints coins, weapon, ammo, HP, time scale and active windows.
void Step ( string tap , Action act , Component reply = null ) {
    act ();
    // An Adsmanager gets an empty type; any other reply gets the last argument the SDK controller
    // was asked with.
    reply?.gameObject.SendMessage ( "ShowVideoAdRetrunGet" , reply is Adsmanager ? "" : ExternalAndroidController.Inter.arg );
    // 0.1 s at 1/32 s per frame is four frames, since three reach only 0.09375 s.
    Engine.Run ( 0.1f );
    var gun = Game_GetTherWeaper.currentWeapon;
    Console.WriteLine ( $"> {tap}: coins {Prefs.Instance.CurrentCash}, weapon {Prefs.Instance.SelectedWeapon}, {gun?.gameObject.name} ammo {gun?.Ammo}, "
        + $"HP {GameObject.FindObjectOfType<FPSPlayer> ()?.HitPoints}, time scale {Time.timeScale}, shown: {string.Join ( " " , shown.Where ( n => GameObject.Find ( n ) ) )}" );
    // Engine.Clear drops the level page before the game scene is built, so the two never run
    // together.
    if ( LevelPageOther.Asy is { allowSceneActivation: true } a && a != loaded ) {
        loaded = a;
        Engine.Clear ();
        Scenes.Game ();
        Console.WriteLine ( "> game scene loaded" );
    }
}

// PlayerPrefs is a static dictionary, so these keys last through every Engine.Clear below.
PlayerPrefs.SetInt ( "HasWeaponNumber1" , 1 );
PlayerPrefs.SetInt ( "complete1" , 1 );
// Pass 0 takes the coin videos, the ad and the unpaid buys; pass 1 the login video and a declined
// prop; pass 2 the reverse of pass 1.
for ( int pass = 0; pass < 3; pass++ ) {
    Engine.Clear ();
    var page = Scenes.Level ();
    var bad = GameObject.FindObjectOfType<BadManager_Level> ();
    if ( pass == 0 ) {
        foreach ( var type in new[] { "MainPage_Unknown" , "MainPage_FreeCoinIcon" , "PropPage_FreeCoin" } )
            Step ( type + " video" , () => bad.ShowVideo ( type ) , bad );
        Step ( "free coins ad" , bad.ShowAd );
    }
    else if ( pass == 1 ) Step ( "login bonus video" , () => bad.ShowVideo ( "MainPage_LoginBad" ) , bad );
    else Step ( "login bonus declined" , () => bad.AdandonBad ( "MainPage_LoginBad" ) );
    Step ( "level 1 button" , () => page.LoadLevel ( "Game" ) );
    Step ( "random prop window" , bad.ShowPropWd );
    if ( pass == 0 ) {
        Step ( "buy AK47 (unpaid)" , () => page.payWeapon ( "AK47" ) );
        Step ( "unlock level 3 (unpaid)" , () => page.payLevel ( 3 ) );
        Step ( "weapon hint closed" , page.CloseHint );
    }
    else if ( pass == 1 ) Step ( "random prop declined" , () => bad.AdandonBad ( "MainPage_RandomProp" ) );
    else Step ( "random prop video (old weapon kept, try-out on)" , () => bad.ShowVideo ( "MainPage_RandomProp" ) , bad );
}
// Found only if a step above built the game scene.
var bm = GameObject.FindObjectOfType<BadManager_Game> ();
Step ( "game scene runs 1 s" , () => Engine.Run ( 1 ) );
var ads = Adsmanager.Instance;
Step ( "result page" , () => ads.ShowPage ( "Result" ) );
Step ( "result page closed" , ads.Onclick_clearWitchVideo );
Step ( "buy weapon page shown and closed" , () => { ads.ShowPage ( "BuyWeapon" ); ads.Onclick_clearBuyWeapon (); } );
// Frames still advance Time.time while paused, so the steps below still run coroutines.
Time.timeScale = 0;
Step ( "out of ammo, paused: free bullets video" , () => bm.ShowVideo ( "GamePage_FreeBullte" ) , bm );
Step ( "free bullets page video button" , () => { ads.ShowPage ( "FreeBullte" ); ads.Onclick_FreeBullte (); } , ads );
Step ( "double coins" , () => bm.ShowVideo ( "GamePage_DoubleGet" ) );
Step ( "double coins page video button" , ads.Onclick_WitchVideo , ads );
Step ( "dead: HP 0, game over, paused, weapon hidden" , () => {
    GameObject.FindObjectOfType<FPSPlayer> ().HitPoints = 0;
    Time.timeScale = 0;
    Scenes.GameOver.SetActive ( true );
    Game_GetTherWeaper.currentWeapon.gameObject.SetActive ( false );
} );
Step ( "revive video" , () => bm.ShowVideo ( "GamePage_Resurgence" ) , bm );
var panel = GameObject.FindObjectOfType<MouseDrag> ();
Scenes.Drag ( panel );
Console.WriteLine ( $"> panel dragged, mouse (0, 0) to (30, 15): panel at ({panel.transform.position.x}, {panel.transform.position.y})" );
var button = GameObject.Find ( "Button" );
// Samples 0.25 s apart cover 5 s; at sample 10 the button is switched off and on, which clears its
// coroutines and calls its OnEnable again.
for ( int i = 0; i < 20; i++ ) {
    if ( i == 10 ) button.SetActive ( false );
    // On other samples the button is already active, so this returns at once.
    button.SetActive ( true );
    Engine.Run ( 0.25f );
    Console.Write ( $"{( i == 0 ? "> button scale every 0.25 s:" : i == 10 ? "; hidden and shown again:" : "" )} {button.transform.localScale.x:0.00}" );
}
Console.WriteLine ();
