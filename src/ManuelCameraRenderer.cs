/*
 * Takes over when the attached camera renders. Start disables the camera so it no longer draws
 * every frame, and Update then calls Render whenever more than 1/fps seconds have passed.
 * Separately, every fpsChangerSpeed seconds it writes fps shifted by 1 or 2 up or down into
 * fpsTxt.
 */
using UnityEngine;
using UnityEngine.UI;
// UTILITIES //

/// <summary>
/// This script attaches to any camera to gain control over when it renders.
/// </summary>


public class ManuelCameraRenderer : MonoBehaviour
{
    public float fps = 20;
    float elapsed = 0;

    Camera cam;    

    public Text fpsTxt;
    /// <summary>
    /// Stays false while a FpsChanger call is pending, so only one Invoke is queued at a time.
    /// </summary>
    bool fpsChanger = true;
    public float fpsChangerSpeed;

    void Start()
    {
        cam = GetComponent<Camera>();
        cam.enabled = false;
    }

    void Update()
    {
        if (fpsChanger)
        {
            fpsChanger = false;
            Invoke("FpsChanger", fpsChangerSpeed);
        }

        elapsed += Time.deltaTime;

        // Example: at fps 20 a render happens once elapsed exceeds 0.05 s. Resetting to 0 drops
        // the overshoot, so the real rate runs slightly below fps.
        if (elapsed > 1 / fps)
        {
            elapsed = 0;
            cam.Render();
        }
    }

    void FpsChanger()
    {
        int fpscount = 0;
        if (Random.value > 0.5f)
        {
            // Random.Range with ints excludes 3, so the offset is 1 or 2; at fps 20 the text shows
            // 18, 19, 21 or 22.
            fpscount = (int)fps + Random.Range(1, 3);
        }
        else
        {
            fpscount = (int)fps - Random.Range(1, 3);
        }

        fpsTxt.text = fpscount.ToString();
        fpsChanger = true;
    }
}
