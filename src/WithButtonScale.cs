/*
 * Pulses the object's scale while it is enabled. OnEnable stops any iTween on it and, after
 * loadtime seconds, shrinks x and y to 0.8 at speed. iTween then calls Xiao by name, which grows
 * the scale back to 1, and that calls Da. The loop repeats with a fresh loadtime pause before each
 * shrink.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WithButtonScale : MonoBehaviour {

    [SerializeField, Range(0,10)] float loadtime = 0.5f;
    [SerializeField, Range (0, 10)] float speed = 0.5f;
    [SerializeField, Range (0, 1)] float scale = 0.5f;
    private void OnEnable () {
        // Stops tweens left over from an earlier enable, so re-enabling never runs two loops at
        // once.
        iTween.Stop ( gameObject );
        Da ();
    }
    private void Da () {
        StartCoroutine ( ScaleDown () );
    }
    IEnumerator ScaleDown () {
        yield return new WaitForSeconds ( loadtime );
        iTween.ScaleTo ( gameObject , iTween.Hash ( "x" , 0.8f , "y" , 0.8f , "looptype" , iTween.LoopType.none , "speed" , speed , "EaseType" , "linear" , "oncomplete" , "Xiao" , "onupdatetarget" , this.gameObject ) );
    }
    private void Xiao () {
        StartCoroutine ( ScaleUp () );
    }
    IEnumerator ScaleUp () {
        yield return null;
        iTween.ScaleTo ( gameObject , iTween.Hash ( "x" , 1f , "y" , 1f , "looptype" , iTween.LoopType.none , "speed" , speed , "EaseType" , "linear" , "oncomplete" , "Da" , "onupdatetarget" , this.gameObject ) );
    }
}
