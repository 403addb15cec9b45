/*
 * Shows one quest panel at a time, chosen by an index saved under "questpanelnumber", or shows the
 * all-completed panel once the index is past the last panel. When a panel's quest line finishes,
 * the index advances and is saved, and reaching the end unlocks a Steam achievement.
 */
using UnityEngine;
using Steamworks;
public class QuestPanels : MonoBehaviour
{
    public GameObject[] questPanels;
    public int questPanelNumber;
    public GameObject allQuestCompletedPanel;
    void Start()
    {
        foreach (GameObject item in questPanels)
        {
            item.SetActive(false);
        }
        questPanelNumber = PlayerPrefs.GetInt("questpanelnumber");
        if (questPanels.Length > questPanelNumber)
        {
            questPanels[questPanelNumber].SetActive(true);
        }
        else
        {
            allQuestCompletedPanel.SetActive(true);
        }
    }

    /// <summary>
    /// The next panel is activated while this loop runs, so the loop reaches it as active and
    /// checks it too; several finished lines can advance in one call.
    /// </summary>
    public void CheckQuestPanel()
    {
        foreach (GameObject item in questPanels)
        {
            if (item.activeInHierarchy)
            {
                item.GetComponent<QuestLine>().CheckAllQuestIsFinish();
            }
        }
    }
    public void OpenedNewQuestPanel()
    {
        questPanelNumber++;
        PlayerPrefs.SetInt("questpanelnumber", questPanelNumber);
        foreach (GameObject item in questPanels)
        {
            item.SetActive(false);
        }
        if (questPanels.Length > questPanelNumber)
        {
            questPanels[questPanelNumber].SetActive(true);
        }
        else
        {
            allQuestCompletedPanel.SetActive(true);
            bool isUnlock = false;
            // When GetAchievement returns false the stats could not be read and nothing is set;
            // StoreStats sends the unlock.
            if (SteamUserStats.GetAchievement("achievement_00", out isUnlock))
            {
                if (isUnlock == false)
                {
                    SteamUserStats.SetAchievement("achievement_00");
                    SteamUserStats.StoreStats();
                }
            }
            
        }
    }
}
