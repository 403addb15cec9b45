/*
 * While the computer camera is zoomed in, counts time toward a random target of 500 to 699
 * seconds, using the integer Random.Range overload. On reaching it, the hack screen opens if
 * avest.totalvirusCount is at least 10. The timer then restarts with a new target.
 */
using UnityEngine;

public class SendHackManager : MonoBehaviour {
    public Avest  avest;
    public GameObject hackScreen;
    public float hackTimer;
    public float targetHackTimer;
    public ComputerCamera computerCam;

    private void Start() {
        hackTimer = 0;
        targetHackTimer = Random.Range(500, 700);
    }

    private void Update() {
        if (computerCam.zoomOn) {
            hackTimer += Time.deltaTime;
            if (hackTimer >= targetHackTimer) {
                    CheckHackIsAvaiable();
                    hackTimer = 0;
                    targetHackTimer = Random.Range(500, 700);
            }
        }
    }

    void CheckHackIsAvaiable() {
        if (avest.totalvirusCount >= 10) {
            hackScreen.SetActive(true);
        }
    }
}
