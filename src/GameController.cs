/*
 * Holds the win reward; ReloadGame only sets the time scale to 1.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
    public int winReward;

    public void ReloadGame () {
        Time.timeScale = 1;
    }
}
