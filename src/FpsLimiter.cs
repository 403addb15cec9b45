/*
 * Removes the frame-rate cap at start; the inspector button then applies targetFps as the cap.
 */
using UnityEngine;
using NaughtyAttributes;

public class FpsLimiter : MonoBehaviour
{
    public int targetFps;

    private void Start()
    {
        Application.targetFrameRate = -1;
    }

    [Button("Set Fps")]
    public void SetFps()
    {
        Application.targetFrameRate = targetFps;
    }
}
