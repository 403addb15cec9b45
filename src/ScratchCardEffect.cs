/*
 * Spawns a mask prefab at the cursor on every frame the left button is held while the computer
 * camera is active, so the card looks scratched. Each mask is parented to this object and kept in
 * Obj so DeleteAllMaskedObj can destroy them all. The scratch sound plays only while pressed and
 * ScratchPage.endgame is false.
 */
using UnityEngine;

public class ScratchCardEffect : MonoBehaviour {
    public GameObject maskPrefab;
    public bool        isPressed;
    public Camera      computerCam;
    public float       mousePozZ;
    public AudioSource scratchSource;
    public ScratchPage scratchPage;
    // tum maskelanma objeleri
    public System.Collections.Generic.List<GameObject>
        Obj;

    private void Update() {
        if (computerCam.isActiveAndEnabled) {
            var pos = Input.mousePosition;
            pos.z = mousePozZ;
            pos   = computerCam.ScreenToWorldPoint(pos);

            //mouse basiliysa
            if (isPressed) {
                var go = Instantiate(maskPrefab, pos,
                    Quaternion.identity);
                Obj.Add(
                    go); //maski bastığında bir obje spawnlıyor ve bunu obj listesine ekliyor
                go.transform.parent = gameObject.transform;

                if (!scratchPage.endgame)
                    scratchSource.enabled = true;
                else
                    scratchSource.enabled = false;
            }
            else {
                scratchSource.enabled = false;
            }

            // The press state changes after the spawn step, so the first frame of a click spawns
            // nothing and the release frame still spawns one.
            if (Input.GetMouseButtonDown(0)) {
                isPressed = true;
            }
            else if (Input.GetMouseButtonUp(0)) {
                isPressed = false;
            }
        }
        else {
            // Switching the camera off also drops the press.
            scratchSource.enabled = false;
            isPressed = false;
        }
    }

    public void DeleteAllMaskedObj() {
        foreach (var gO in Obj) {
            Destroy(gO); //oyun bitince listedeki maskelenmiş objeleri sil
        }

        Obj.Clear(); //tüm listeyi temizle
    }
}
