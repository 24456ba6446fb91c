// Small replacement for the iTween plug-in: Hash, ScaleTo (a straight line at "speed", then "oncomplete"), Stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
    public enum LoopType { none }
    private Hashtable args;

    public static Hashtable Hash ( params object[] pairs ) {
        var h = new Hashtable ();
        for ( int i = 0; i < pairs.Length; i += 2 ) h[pairs[i]] = pairs[i + 1];
        return h;
    }
    public static void ScaleTo ( GameObject target , Hashtable args ) => target.AddComponent<iTween> ().args = args;
    public static void Stop ( GameObject target ) {
        while ( target.GetComponent<iTween> () is iTween t ) Destroy ( t );
    }
    void Update () {
        var s = transform.localScale;
        float dx = ( float ) args["x"] - s.x , dy = ( float ) args["y"] - s.y;
        float k = Math.Min ( 1 , ( float ) args["speed"] * Time.deltaTime / MathF.Sqrt ( dx * dx + dy * dy ) );
        // Never changes z, unlike iTween, which also reads "z".
        transform.localScale = new Vector3 { x = s.x + dx * k , y = s.y + dy * k , z = s.z };
        if ( k < 1 ) return;
        Destroy ( this );
        gameObject.SendMessage ( ( string ) args["oncomplete"] );
    }
}
