/*
 * Marks a quest completed when its saved "slsquest"-plus-number value is at least 5, both on Start
 * and on request. Completing stores the value, shows the completed marker and fires the quest
 * event.
 */
using UnityEngine;
using UnityEngine.Events;
public class Quest : MonoBehaviour
{
    public GameObject questCompleted;
    public int questNumber;
    public bool isquestCompleted;
    public UnityEvent questCompletedEvent;
    void Start()
    {
        if (PlayerPrefs.GetInt("slsquest" + questNumber) >= 5)
        {
            questCompleted.SetActive(true);
            isquestCompleted = true;
        }
    }
    public void CheckAllQuestStatus()
    {
        if (PlayerPrefs.GetInt("slsquest" + questNumber) >= 5)
        {
            questCompleted.SetActive(true);
            isquestCompleted = true;
        }
    }

    public void QuestCompleted()
    {
        // 50 passes the at-least-5 check, so the quest reloads as completed.
        PlayerPrefs.SetInt("slsquest" + questNumber, 50);
        questCompleted.SetActive(true);
        isquestCompleted = true;
        if (questCompletedEvent != null)
            questCompletedEvent.Invoke();
    }

}
