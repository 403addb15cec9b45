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
        bool flag = false;
        foreach (OpenedApp allOpenedApp in allOpenedApps)
        {
            if (allOpenedApp.appName.text == appName)
            {
                flag = true;
            }
        }
        if (!flag)
        {
            GameObject gameObject = Object.Instantiate(openedAppObj, openedAppParent);
            gameObject.GetComponent<OpenedApp>().appImage.sprite = appIcon;
            gameObject.GetComponent<OpenedApp>().appName.text = appName;
            gameObject.GetComponent<OpenedApp>().appObj = appObj;
            allOpenedApps.Add(gameObject.GetComponent<OpenedApp>());
        }
    }

    public void AppClosed(string appName, GameObject appPanel)
    {
        foreach (OpenedApp allOpenedApp in allOpenedApps)
        {
            if (allOpenedApp.appName.text == appName)
            {
                GameObject gameObject = allOpenedApp.gameObject;
                allOpenedApps.Remove(allOpenedApp);
                Object.Destroy(gameObject);
                break;
            }
        }
        appPanel.SetActive(value: false);
    }

    public void CloseAllOpenPanels()
    {
        foreach (OpenedApp allOpenedApp in allOpenedApps)
        {
            Object.Destroy(allOpenedApp.gameObject);
        }
        allOpenedApps.Clear();
    }
}
