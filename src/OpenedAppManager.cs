/*
 * Keeps one spawned entry per open app, keyed by its displayed name text, and exposes itself
 * through the static Instance set in Awake. OpenedApp adds an entry unless that name is already
 * present; AppClosed destroys the matching entry and hides the given panel even if none matched;
 * CloseAllOpenPanels destroys every entry and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenedAppManager : MonoBehaviour
{
    public GameObject openedAppObj;

    public Transform openedAppParent;

    public List<OpenedApp> allOpenedApps;

    public ComputerCamera computerCam;

    public static OpenedAppManager Instance;

    public Transform panels;

    private void Awake()
    {
        Instance = this;
    }

    public void OpenedApp(Sprite appIcon, string appName, GameObject appObj)
    {
        bool alreadyOpened = false;
        // An existing entry with the same name is left as it is, so a new icon or appObj passed
        // for that name is ignored.
        foreach (OpenedApp openedApp in allOpenedApps)
        {
            if (openedApp.appName.text == appName)
            {
                alreadyOpened = true;
            }
        }
        if (!alreadyOpened)
        {
            GameObject newApp = Object.Instantiate(openedAppObj, openedAppParent);
            newApp.GetComponent<OpenedApp>().appImage.sprite = appIcon;
            newApp.GetComponent<OpenedApp>().appName.text = appName;
            newApp.GetComponent<OpenedApp>().appObj = appObj;
            allOpenedApps.Add(newApp.GetComponent<OpenedApp>());
        }
    }

    public void AppClosed(string appName, GameObject appPanel)
    {
        foreach (OpenedApp openedApp in allOpenedApps)
        {
            if (openedApp.appName.text == appName)
            {
                GameObject closedApp = openedApp.gameObject;
                // Removing from the list inside foreach works only because break exits before the
                // enumerator advances again.
                allOpenedApps.Remove(openedApp);
                Object.Destroy(closedApp);
                break;
            }
        }
        appPanel.SetActive(value: false);
    }

    public void CloseAllOpenPanels()
    {
        foreach (OpenedApp openedApp in allOpenedApps)
        {
            Object.Destroy(openedApp.gameObject);
        }
        allOpenedApps.Clear();
    }
}
