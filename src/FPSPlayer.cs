/*
 * Hit points start at 100; Resurgence only re-enables the component.
 */
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
    public float HitPoints = 100;

    public void Resurgence () {
        enabled = true;
    }
}
