/*
 * Waits one second, then stores in the static currentWeapon the last active WeaponBehavior in the
 * list, if any, for other scripts to read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Game_GetTherWeaper : MonoBehaviour {
    [SerializeField]
    private WeaponBehavior[] WeaponBehaviourList;

    public static WeaponBehavior currentWeapon;

    private IEnumerator Start () {
        yield return new WaitForSeconds(1);
        foreach(WeaponBehavior weapon in WeaponBehaviourList)
            if(weapon.gameObject.activeSelf)
                currentWeapon=weapon;
    }
}
