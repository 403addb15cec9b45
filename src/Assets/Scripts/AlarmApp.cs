/*
 * Stores only an alarm hour and whether the alarm is on.
 */
using UnityEngine;

public class AlarmApp : MonoBehaviour
{
    public float alarmHour;
    public bool alarmisOn;
}
