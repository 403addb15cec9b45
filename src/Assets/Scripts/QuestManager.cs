/*
 * Exposes the quest list through a static Instance, toggles the quest panel's "open" animator bool
 * with J, and loads saved completion into every quest on Start.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    public Quest[] allQuests;
    public static QuestManager Instance;
    public Animator questPanel;
    public QuestPanels questPanelSc;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            questPanel.SetBool("open", !questPanel.GetBool("open"));
        }
    }
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        foreach (Quest item in allQuests)
        {
            item.CheckAllQuestStatus();
        }
    }

    /// <summary>
    /// Each quest with this number that isn't completed yet gets completed, plays the sound and
    /// rechecks the panel; completed ones are skipped, so repeating a call does nothing.
    /// </summary>
    public void CompleteQuest(int questNumber)
    {
        foreach (Quest item in allQuests)
        {
            if (questNumber == item.questNumber && !item.isquestCompleted)
            {
                item.QuestCompleted();
                AudioManager.Instance.PlaySound(AudioManager.Instance.questCompleted,0.6f);
                questPanelSc.CheckQuestPanel();
            }
        }
    }
}
