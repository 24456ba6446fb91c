/*
 * One shared instance reads and writes cash and selected weapon straight through PlayerPrefs keys;
 * nothing is cached, and an unset key reads 0.
 */
using UnityEngine;

public class Prefs {
    public static Prefs Instance = new Prefs ();

    public int CurrentCash {
        get => PlayerPrefs.GetInt ( "CurrentCash" );
        set => PlayerPrefs.SetInt ( "CurrentCash" , value );
    }
    public int SelectedWeapon {
        get => PlayerPrefs.GetInt ( "SelectedWeapon" );
        set => PlayerPrefs.SetInt ( "SelectedWeapon" , value );
    }
}
