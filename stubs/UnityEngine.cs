// Stand-in for the Unity engine: objects and a frame loop that the host runs; no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public class Object {
    internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public string name;
    internal bool destroyed;
    internal virtual bool alive => ! destroyed;
    public static implicit operator bool ( Object o ) => o != null && o.alive;
    /// <summary>
    /// The copy keeps the original's name, unlike Unity, which adds "(Clone)" to it.
    /// </summary>
    public static GameObject Instantiate ( GameObject original ) => original.Clone ( null );
    /// <summary>
    /// Removal happens at once here, unlike Unity, which destroys the object after the current
    /// frame's updates.
    /// </summary>
    public static void Destroy ( Object o ) {
        o.destroyed = true;
        if ( o is Component c ) c.gameObject.comps.Remove ( c );
        else GameObject.roots.Remove ( ( GameObject ) o );
    }
    public static T FindObjectOfType<T> () where T : Object => GameObject.Live.SelectMany ( g => g.comps ).OfType<T> ().FirstOrDefault ();
    internal static MethodInfo Method ( object o , string m ) => o.GetType ().GetMethod ( m , Any );
    internal static object Call ( object o , string m , params object[] a ) => Method ( o , m )?.Invoke ( o , BindingFlags.DoNotWrapExceptions , null , a , null );
}

public class GameObject : Object {
    internal static List<GameObject> roots = new ();
    internal List<Component> comps = new ();
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    public GameObject ( string name ) { this.name = name; transform = new Transform { gameObject = this }; roots.Add ( this ); }
    internal static List<GameObject> Live => roots.SelectMany ( r => r.transform.Tree () ).ToList ();
    public static GameObject Find ( string name ) => Live.FirstOrDefault ( g => g.name == name );
    public T GetComponent<T> () => comps.OfType<T> ().FirstOrDefault ();
    public T AddComponent<T> () where T : Component, new() { var c = new T { gameObject = this }; comps.Add ( c ); return c; }
    /// <summary>
    /// Only this object's own behaviours lose coroutines or get OnEnable, and no OnDisable is sent;
    /// Unity does this for the whole hierarchy and calls OnDisable.
    /// </summary>
    public void SetActive ( bool value ) {
        if ( value == activeSelf ) return;
        activeSelf = value;
        foreach ( var m in comps.OfType<MonoBehaviour> ().ToList () ) {
            if ( ! value ) m.routines.Clear ();
            else if ( m.awake ) Call ( m , "OnEnable" );
        }
    }
    public void SendMessage ( string method , params object[] value ) {
        var to = comps.Where ( c => Method ( c , method ) != null ).ToList ();
        foreach ( var c in to ) Call ( c , method , value );
        if ( to.Count == 0 ) Debug.Log ( "SendMessage " + method + " has no receiver!" );
    }
    internal GameObject Clone ( Transform parent ) {
        var g = new GameObject ( name ) { activeSelf = activeSelf };
        if ( parent ) g.transform.SetParent ( parent );
        foreach ( var c in comps ) g.comps.Add ( c.Copy ( g ) );
        foreach ( var t in transform.children.ToList () ) t.gameObject.Clone ( g.transform );
        return g;
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal override bool alive => ! destroyed && gameObject.alive;
    internal Component Copy ( GameObject g ) {
        var c = ( Component ) MemberwiseClone ();
        c.gameObject = g;
        if ( c is MonoBehaviour m ) m.routines = new ();
        return c;
    }
}

public class Transform : Component {
    internal Transform parent;
    internal List<Transform> children = new ();
    public Vector3 position , localScale = new Vector3 { x = 1 , y = 1 , z = 1 };
    public int childCount => children.Count;
    public Transform GetChild ( int index ) => children[index];
    /// <summary>
    /// Only a direct child's name matches, unlike Unity, which also takes a path with slashes.
    /// </summary>
    public Transform Find ( string n ) => children.FirstOrDefault ( c => c.gameObject.name == n );
    public void SetParent ( Transform p ) { GameObject.roots.Remove ( gameObject ); parent = p; p.children.Add ( this ); }
    internal IEnumerable<GameObject> Tree () => gameObject.activeSelf ? children.SelectMany ( c => c.Tree () ).Prepend ( gameObject ) : new GameObject[0];
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour {
    internal class Routine { public IEnumerator it; public string name; public float at; }
    internal List<Routine> routines = new ();
    internal bool awake , started;
    public void StartCoroutine ( IEnumerator routine ) => Begin ( routine , null );
    public void StartCoroutine ( string method ) => Begin ( ( IEnumerator ) Call ( this , method ) , method );
    public void StopCoroutine ( string method ) => routines.RemoveAll ( r => r.name == method );
    void Begin ( IEnumerator it , string name ) { var r = new Routine { it = it , name = name }; routines.Add ( r ); Resume ( r ); }
    void Resume ( Routine r ) {
        if ( ! r.it.MoveNext () ) { routines.Remove ( r ); return; }
        r.at = Time.time + ( r.it.Current is WaitForSeconds w ? w.seconds : Time.deltaTime );
    }
    internal void Step () {
        foreach ( var r in routines.ToList () )
            if ( routines.Contains ( r ) && Time.time >= r.at ) Resume ( r );
    }
}

// The host's part.
public static class Engine {
    public static void Frame () {
        Time.time += Time.deltaTime;
        var live = GameObject.Live.SelectMany ( g => g.comps ).OfType<MonoBehaviour> ().ToList ();
        foreach ( var m in live.Where ( m => ! m.awake ) ) { m.awake = true; Object.Call ( m , "Awake" ); Object.Call ( m , "OnEnable" ); }
        foreach ( var m in live.Where ( m => m && ! m.started ) ) {
            m.started = true;
            if ( Object.Call ( m , "Start" ) is IEnumerator e ) m.StartCoroutine ( e );
        }
        foreach ( var m in live.Where ( m => m && m.enabled ) ) Object.Call ( m , "Update" );
        foreach ( var m in live.Where ( m => m ) ) m.Step ();
        foreach ( var m in live.Where ( m => m && m.enabled ) ) Object.Call ( m , "OnGUI" );
    }
    public static void Run ( float seconds ) { for ( float end = Time.time + seconds; Time.time < end; ) Frame (); }
    public static void Set ( object o , string field , object value ) => o.GetType ().GetField ( field , Object.Any ).SetValue ( o , value );
    public static void Clear () { GameObject.roots.ForEach ( g => g.destroyed = true ); GameObject.roots.Clear (); }
}

public struct Vector3 {
    public float x , y , z;
    public static Vector3 operator - ( Vector3 a , Vector3 b ) => new Vector3 { x = a.x - b.x , y = a.y - b.y , z = a.z - b.z };
}

public struct Rect { public Rect ( float x , float y , float width , float height ) { } }
public class GUIStyle { }
/// <summary>
/// Draws nothing, unlike Unity.
/// </summary>
public static class GUI { public static void Label ( Rect position , string text , GUIStyle style ) { } }
public static class Input { public static Vector3 mousePosition; }
/// <summary>
/// Time.time and the frames ignore timeScale here, unlike Unity, where a time scale of 0 stops
/// Time.time, deltaTime and WaitForSeconds.
/// </summary>
public static class Time { public static float deltaTime = 1f / 32 , timeScale = 1 , time; }
public static class Debug { public static void Log ( object message ) => Console.WriteLine ( message ); }

public static class Resources {
    static Dictionary<string , GameObject> prefabs = new ();
    public static void Add ( string path , GameObject prefab ) { prefabs[path] = prefab; GameObject.roots.Remove ( prefab ); }
    public static T Load<T> ( string path ) where T : Object => prefabs.GetValueOrDefault ( path ) as T;
}

public static class PlayerPrefs {
    static Dictionary<string , object> saved = new ();
    public static int GetInt ( string key ) => saved.GetValueOrDefault ( key ) is int i ? i : 0;
    public static void SetInt ( string key , int value ) => saved[key] = value;
    public static void SetString ( string key , string value ) => saved[key] = value;
    public static void DeleteAll () => saved.Clear ();
}

public static class Random { public static int Range ( int min , int max ) => System.Random.Shared.Next ( min , max ); }
public class AsyncOperation { public bool allowSceneActivation = true; }
public class WaitForSeconds { internal float seconds; public WaitForSeconds ( float seconds ) { this.seconds = seconds; } }
public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }
public class HeaderAttribute : Attribute { public HeaderAttribute ( string header ) { } }
public class RangeAttribute : Attribute { public RangeAttribute ( float min , float max ) { } }
}

namespace UnityEngine.SceneManagement {
/// <summary>
/// No scene is loaded, unlike Unity; only an operation with activation allowed comes back.
/// </summary>
public static class SceneManager { public static AsyncOperation LoadSceneAsync ( string sceneName ) => new AsyncOperation (); }
}

namespace UnityEngine.EventSystems {
public class PointerEventData { }
public interface IBeginDragHandler { void OnBeginDrag ( PointerEventData eventData ); }
public interface IDragHandler { void OnDrag ( PointerEventData eventData ); }
public interface IEndDragHandler { void OnEndDrag ( PointerEventData eventData ); }
}

namespace UnityEngine.UI { public class Text { } }
