using UnityEngine;

public class LogManager : MonoBehaviour {
    public GUIStyle Label;
    private float time;
    // Start is called before the first frame update
    void Start() {
        // Destroy takes effect at frame end, long before time reaches 3, so the labels never draw.
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update() {
        time += Time.deltaTime;
    }

    private void OnGUI() {
        if(time<3)return;
        GUI.Label(new Rect(100, 100, 200, 80), Game_GetTherWeaper.currentWeapon.BulletsLeft.ToString(),Label);
        GUI.Label(new Rect(100, 200, 200, 80), Game_GetTherWeaper.currentWeapon.Ammo.ToString(),Label);
    }
}
