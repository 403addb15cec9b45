/*
 * Checks whether every quest in this line is completed and, while its object is active in the
 * hierarchy, tells the quest panel to advance; an empty quest array counts as finished.
 */
using UnityEngine;

public class QuestLine : MonoBehaviour
{
    public Quest[] myQuests;
    public QuestPanels questPanel;

    public void CheckAllQuestIsFinish()
    {
        if (gameObject.activeInHierarchy)
        {
            if (CheckQuests())
            {
                // New Window Open
                questPanel.OpenedNewQuestPanel();
            }
        }
    }

    public bool CheckQuests()
    {
        foreach (Quest item in myQuests)
        {
            if (!item.isquestCompleted)
            {
                return false;
            }
        }
        return true;
    }
}
