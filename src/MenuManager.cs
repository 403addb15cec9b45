/*
 * Caps the frame rate at menuFps as soon as this object wakes.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public int menuFps;

    private void Awake()
    {
        Application.targetFrameRate = menuFps;
    }
}
