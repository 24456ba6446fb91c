/*
 * Builds the level page and the game scene from plain GameObjects, sets private fields by
 * reflection through Engine.Set, and replays a mouse drag. Callers clear the engine first, then
 * call Level or Game and drive the returned or found objects.
 */
using System.Linq;
using UnityEngine;

// The level page and game scenes and the AdsCanvas prefab, as the editor holds them.
public static class Scenes {
    /// <summary>
    /// Kept here because it starts inactive and GameObject.Find cannot see it.
    /// </summary>
    public static GameObject GameOver;

    /// <summary>
    /// Parenting removes the object from the roots; a new object is already active, so
    /// SetActive(true) does nothing.
    /// </summary>
    static GameObject Make ( string name , GameObject parent = null , bool active = true ) {
        var g = new GameObject ( name );
        if ( parent ) g.transform.SetParent ( parent.transform );
        g.SetActive ( active );
        return g;
    }

    public static LevelPageOther Level () {
        var bad = Make ( "BadManager_Level" ).AddComponent<BadManager_Level> ();
        foreach ( var w in new[] { "Bg" , "LoginBadWd" , "RandomPropWd" , "FreeCoinIcon" } )
            Engine.Set ( bad , w , Make ( w , null , w != "RandomPropWd" ) );
        var page = Make ( "LevelPage" ).AddComponent<LevelPageOther> ();
        page.Levels = Make ( "Levels" );
        page.WeaponHint = Make ( "WeaponHint" , null , false );
        // The gun buttons sit under the inactive WeaponHint, so Find misses them until it is
        // shown.
        Engine.Set ( page , "gunBtns" , new[] { "MP5" , "AK47" , "M4" }.Select ( g => Make ( g , page.WeaponHint ) ).ToArray () );
        page.levelBtns = new[] { 1 , 2 , 3 }.Select ( i => {
            var btn = Make ( "Level" + i , page.Levels );
            Make ( "LockImg" + i , btn );
            Make ( "Text" + i , btn , false );
            return btn;
        } ).ToArray ();
        return page;
    }

    public static void Game () {
        var ads = Make ( "AdsCanvas" );
        foreach ( var p in new[] { "bg" , "Double" , "FreeBullte" , "tips-buyweapon" } ) Make ( p , ads );
        ads.AddComponent<Adsmanager> ();
        // Registering as a prefab takes AdsCanvas out of the roots, so only copies made from it
        // take part in frames.
        Resources.Add ( "AdsCanvas" , ads );
        Make ( "BadManager" ).AddComponent<BadManager_Game> ();
        Make ( "GameController" ).AddComponent<GameController> ().winReward = 50;
        Make ( "ButtonPad" ).AddComponent<ButtonPad> ();
        Make ( "AddBulletLogo" , GameObject.Find ( "ButtonPad" ) );
        Make ( "FPS Player" ).AddComponent<FPSPlayer> ();
        GameOver = Make ( "GameOver" , null , false );
        var weapons = Make ( "Weapons" );
        // Only Weapon2 starts active.
        Engine.Set ( weapons.AddComponent<Game_GetTherWeaper> () , "WeaponBehaviourList" ,
            new[] { 1 , 2 , 3 }.Select ( i => Make ( "Weapon" + i , weapons , i == 2 ).AddComponent<WeaponBehavior> () ).ToArray () );
        Make ( "Button" ).AddComponent<WithButtonScale> ();
        Make ( "Panel" ).AddComponent<MouseDrag> ();
        Make ( "Log" ).AddComponent<LogManager> ();
    }

    // The event system's part: a drag from (0, 0) to (30, 15).
    public static void Drag ( MouseDrag panel ) {
        panel.OnBeginDrag ( null );
        for ( int i = 0; i < 4; i++ ) {
            // The mouse goes (0, 0), (10, 5), (20, 10), (30, 15), with a frame before each OnDrag.
            Input.mousePosition = new Vector3 { x = 10 * i , y = 5 * i };
            Engine.Frame ();
            panel.OnDrag ( null );
        }
        panel.OnEndDrag ( null );
    }
}
