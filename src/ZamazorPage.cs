/*
 * Shows one shop side panel at a time: every panel in allLeftPanels is hidden, the chosen one is
 * shown, and a click sound plays.
 */
using UnityEngine;

public class ZamazorPage : MonoBehaviour
{
    public GameObject[] allLeftPanels;
    public void OpenPanel(GameObject panel)
    {
        foreach(GameObject _panel in allLeftPanels)
        {
            _panel.SetActive(false);
        }

        panel.SetActive(true);

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f, 0);
    }
}
