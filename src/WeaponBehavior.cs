/*
 * Holds bullet counts; AddButtle raises Ammo only, leaving BulletsLeft unchanged.
 */
using UnityEngine;

public class WeaponBehavior : MonoBehaviour {
    public int BulletsLeft;
    public int Ammo;

    public void AddButtle ( int count ) {
        Ammo += count;
    }
}
