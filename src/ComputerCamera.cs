using UnityEngine;

/// <summary>
/// Holds the desktop zoom state and the app panel most recently brought to the front.
/// </summary>
public class ComputerCamera : MonoBehaviour
{
    public bool zoomOn;
    public GameObject LastSiblingObj;

    // Brings the app panel in front of the other desktop panels.
    public void OpenedApp(GameObject appObj)
    {
        appObj.transform.SetAsLastSibling();
        LastSiblingObj = appObj;
    }
}
