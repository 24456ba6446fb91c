/*
 * Shows or hides this object's direct child named AddBulletLogo.
 */
using UnityEngine;

public class ButtonPad : MonoBehaviour {
    public void ShowAddBulletLogo ( bool show ) {
        transform.Find ( "AddBulletLogo" ).gameObject.SetActive ( show );
    }
}
