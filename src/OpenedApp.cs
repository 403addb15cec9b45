/*
 * Handles a click on an open-app entry by setting the "minimize" flag on the linked app's
 * Animator, then passes that app to computerCam.OpenedApp.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenedApp : MonoBehaviour
{
    public Image appImage;

    public Text appName;

    public GameObject appObj;

    public void OpenApp()
    {
        // The match is by transform name, so the flag toggles only when appObj's name equals
        // LastSiblingObj's; any other app is always un-minimized.
        if (appObj.transform.name == OpenedAppManager.Instance.computerCam.LastSiblingObj.transform.name)
        {
            if (appObj.GetComponent<Animator>().GetBool("minimize"))
            {
                appObj.GetComponent<Animator>().SetBool("minimize", false);
            }
            else
            {
                appObj.GetComponent<Animator>().SetBool("minimize", true);
            }
        }
        else
        {
            appObj.GetComponent<Animator>().SetBool("minimize", false);
        }
        OpenedAppManager.Instance.computerCam.OpenedApp(appObj);
    }
}
