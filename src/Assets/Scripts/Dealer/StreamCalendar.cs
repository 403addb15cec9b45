using UnityEngine;

public class StreamCalendar : MonoBehaviour
{
    public GameObject dayObj;
    public Transform daySpawnPos;
    public bool streamisopenedtoday;

    // Called at sleep, after "gameday" has counted the day that just ended.
    public void AddNewDayCalendar()
    {
        GameObject newDay = Instantiate(dayObj, daySpawnPos);
        newDay.GetComponent<Day>().SetDay(PlayerPrefs.GetInt("gameday"), streamisopenedtoday);
        streamisopenedtoday = false;
    }
}
