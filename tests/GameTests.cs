/*
 * xUnit tests that build the scenes, run frames, play SDK answers by sending ShowVideoAdRetrunGet,
 * and check PlayerPrefs, active objects and the last SDK call. Engine and game state is static, so
 * parallel runs are off, and the constructor, run before each test, clears objects, PlayerPrefs,
 * the current weapon and the time scale.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior ( DisableTestParallelization = true )]

public class GameTests {
    ExternalAndroidController sdk = ExternalAndroidController.Inter;
    /// <summary>
    /// A call without an argument reads with a trailing space, as "ObAd ".
    /// </summary>
    string Asked => sdk.call + " " + sdk.arg;
    BadManager_Level Bad => GameObject.FindObjectOfType<BadManager_Level> ();
    Adsmanager Ads => Adsmanager.Instance;
    WeaponBehavior Gun => Game_GetTherWeaper.currentWeapon;
    int Cash => Prefs.Instance.CurrentCash;
    bool Let => LevelPageOther.Asy.allowSceneActivation;
    /// <summary>
    /// True only when the object and all its parents are active.
    /// </summary>
    bool Shown ( string name ) => GameObject.Find ( name );
    void Reply ( Component to , string type ) => to.gameObject.SendMessage ( "ShowVideoAdRetrunGet" , type );

    public GameTests () {
        Engine.Clear ();
        PlayerPrefs.DeleteAll ();
        Game_GetTherWeaper.currentWeapon = null;
        // Starting at 0 lets the tests see a reward set the time scale back to 1.
        Time.timeScale = 0;
    }
    /// <summary>
    /// 1.1 s by default, because the current weapon is set between 0.9 s and 1.1 s, as the start
    /// test shows.
    /// </summary>
    BadManager_Game Game ( float seconds = 1.1f ) {
        Scenes.Game ();
        Engine.Run ( seconds );
        return GameObject.FindObjectOfType<BadManager_Game> ();
    }
    LevelPageOther Level () {
        var page = Scenes.Level ();
        page.LoadLevel ( "Game" );
        return page;
    }

    [Fact] public void AdPopupsAndTheirInterstitial () {
        Game ();
        Assert.False ( Shown ( "bg" ) || Ads.ShowPage ( "Result" ) );
        Assert.True ( Shown ( "Double" ) && Asked == "ObAd " );
        // Cleared so the next check shows that showing the result page asked nothing of the SDK.
        sdk.call = null;
        Assert.True ( Ads.ShowPage ( "Result" ) && sdk.call == null );
        Ads.Onclick_clearWitchVideo ();
        Assert.False ( Shown ( "Double" ) || Ads.ShowPage ( "BuyWeapon" , false ) || sdk.call == null );
    }
    [Fact] public void FreeBulletsVideoAndReward () {
        var bm = Game ();
        bm.ShowVideo ( "GamePage_FreeBullte" );
        Assert.True ( Shown ( "FreeBullte" ) && Asked == "ObAd GamePage_FreeBullte" );
        // Echoes the type the SDK was asked with.
        Reply ( bm , sdk.arg );
        Assert.True ( Gun.Ammo == 20 && Time.timeScale == 1 && ! Shown ( "AddBulletLogo" ) && ! Shown ( "FreeBullte" ) );
    }
    [Fact] public void ReviveVideoAndReward () {
        var bm = Game ();
        var player = GameObject.FindObjectOfType<FPSPlayer> ();
        player.HitPoints = 0;
        player.enabled = false;
        Scenes.GameOver.SetActive ( true );
        Gun.gameObject.SetActive ( false );
        bm.ShowVideo ( "GamePage_Resurgence" );
        Reply ( bm , sdk.arg );
        Assert.True ( player.HitPoints == 100 && player.enabled && Time.timeScale == 1 && ! Shown ( "GameOver" ) && Gun.gameObject.activeSelf );
    }
    [Fact] public void DoubleCoinsPopupItsVideoButtonAndReward () {
        Game ().ShowVideo ( "GamePage_DoubleGet" );
        Assert.True ( Shown ( "Double" ) && Asked == "ObAd " );
        Ads.Onclick_WitchVideo ();
        Reply ( Ads , "" );
        // 50 is the winReward that Scenes.Game sets.
        Assert.True ( Cash == 50 && ! Shown ( "Double" ) );
    }
    [Fact] public void AtStartTheDebugLabelGoesAndASecondLaterTheActiveWeaponIsCurrent () {
        Game ( 0.9f );
        // By 0.9 s the Log object is already gone but no weapon is current yet.
        Assert.False ( Gun || Shown ( "Log" ) );
        Engine.Run ( 0.2f );
        Assert.Equal ( "Weapon2" , Gun.gameObject.name );
    }
    [Fact] public void LevelPageWindowsVideosAndRewards () {
        Level ();
        Bad.ShowPropWd ();
        Assert.True ( Shown ( "Bg" ) && Shown ( "RandomPropWd" ) && Shown ( "LoginBadWd" ) );
        Bad.ShowAd ();
        Assert.Equal ( "ObAd " , Asked );
        foreach ( var type in new[] { "PropPage_FreeCoin" , "MainPage_FreeCoinIcon" , "MainPage_LoginBad" , "MainPage_Unknown" } ) {
            Bad.ShowVideo ( type );
            Reply ( Bad , sdk.arg );
        }
        Assert.True ( Cash == 700 && ! Shown ( "Bg" ) && ! Shown ( "RandomPropWd" ) && ! Let );
        // Weapon numbers 4 to 39 are tried because the pick is random: each reply must choose 1 to
        // 3 and keep the old number under DefaultWeaponType.
        for ( int old = 4; old < 40; old++ ) {
            Prefs.Instance.SelectedWeapon = old;
            Reply ( Bad , "MainPage_RandomProp" );
            Assert.InRange ( Prefs.Instance.SelectedWeapon , 1 , 3 );
            Assert.Equal ( old , PlayerPrefs.GetInt ( "DefaultWeaponType" ) );
        }
        Assert.True ( PlayerPrefs.GetInt ( "TryOutBad" ) == 1 && Let );
    }
    [Fact] public void LevelPageDeclining () {
        Level ();
        Bad.AdandonBad ( "MainPage_LoginBad" );
        Bad.ShowPropWd ();
        Bad.AdandonBad ( "MainPage_Unknown" );
        Assert.True ( Cash == 200 && ! Shown ( "LoginBadWd" ) && ! Shown ( "RandomPropWd" ) && ! Let );
        Bad.AdandonBad ( "MainPage_RandomProp" );
        Assert.True ( Let );
    }
    [Fact] public void LevelButtonHoldsTheGameSceneAndUpdatesTheWeaponHint () {
        // Owning weapon 2 and having completed level 3 must show up in the hint and the level
        // buttons.
        PlayerPrefs.SetInt ( "HasWeaponNumber2" , 1 );
        PlayerPrefs.SetInt ( "complete3" , 1 );
        Level ();
        Assert.True ( LevelPageOther.Asy == BadManager_Level.async && ! Let && Asked == "OBQR 1" && Shown ( "WeaponHint" ) );
        Assert.True ( Shown ( "MP5" ) && ! Shown ( "AK47" ) && ! Shown ( "Text2" ) && Shown ( "Text3" ) && ! Shown ( "LockImg3" ) );
    }
    [Fact] public void BuyAWeaponAndAnUnknownOne () {
        var page = Level ();
        page.payWeapon ( "M4" );
        Assert.Equal ( "OBLB WeaponLevel" , Asked );
        page.CloseHint ();
        // Buying only asks the SDK; the weapon is granted when CallPay runs.
        Assert.True ( PlayerPrefs.GetInt ( "HasWeaponNumber3" ) == 0 && Let );
        page.CallPay ();
        Assert.True ( PlayerPrefs.GetInt ( "HasWeaponNumber3" ) == 1 && Prefs.Instance.SelectedWeapon == 3 );
        page.LoadLevel ( "Game" );
        // An unknown weapon leaves the selection at 3.
        page.payWeapon ( "Unknown" );
        page.CallPay ();
        Assert.True ( Prefs.Instance.SelectedWeapon == 3 && Let );
    }
    [Fact] public void UnlockALevel () {
        var page = Level ();
        page.payLevel ( 2 );
        Assert.True ( Asked == "OBLB UnlockLevel" && ! Shown ( "Text2" ) );
        page.CallUnlockLevel ();
        // Unlocking shows the level's text and hides its lock image.
        Assert.True ( PlayerPrefs.GetInt ( "complete2" ) == 1 && Shown ( "Text2" ) && ! Shown ( "LockImg2" ) );
    }
    [Fact] public void DraggedPanelFollowsTheMouse () {
        Game ( 0 );
        var panel = GameObject.FindObjectOfType<MouseDrag> ();
        Scenes.Drag ( panel );
        // (30, 15) is the last mouse position Scenes.Drag sets.
        Assert.True ( panel.transform.position.x == 30 && panel.transform.position.y == 15 );
    }
    [Fact] public void ButtonPulsesAndRestartsWhenReEnabled () {
        // 1.13 s reaches the asserted 0.8 scale; re-enabling restarts the pulse because the
        // button's coroutines are dropped and OnEnable runs again.
        Game ( 1.13f );
        var button = GameObject.Find ( "Button" );
        Assert.Equal ( 0.8f , button.transform.localScale.x , 3 );
        button.SetActive ( false );
        button.SetActive ( true );
        Engine.Run ( 0.45f );
        Assert.Equal ( 0.8f , button.transform.localScale.x , 3 );
        Engine.Run ( 1 );
        Assert.Equal ( 1 , button.transform.localScale.x , 3 );
    }
}
