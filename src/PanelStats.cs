using UnityEngine;

public class PanelStats : MonoBehaviour
{
    /// <summary>
    /// panelName is the taskbar key, so panels sharing a name share one entry.
    /// </summary>
    public string panelName;
    public Sprite panelIcon;

    // A desktop app's window: opening it puts it on the taskbar, its close button takes it off.
    void OnEnable()
    {
        OpenedAppManager.Instance.OpenedApp(panelIcon, panelName, gameObject);
    }

    public void CloseApp()
    {
        OpenedAppManager.Instance.AppClosed(panelName, gameObject);
    }
}
