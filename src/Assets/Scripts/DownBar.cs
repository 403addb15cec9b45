/*
 * Toggles downPanel from a button. A panel under an inactive parent counts as hidden, so the
 * toggle activates it.
 */
using UnityEngine;

public class DownBar : MonoBehaviour
{
    public GameObject downPanel;
    public void OpenDownPanel()
    {
        if(downPanel.activeInHierarchy == true)
        {
            downPanel.SetActive(false);
        }
        else
        {
            downPanel.SetActive(true);
        }
    }
}
