/*
 * Runs the game clock as a float whose whole part is the hour and whose hundredths are minutes, so
 * 7.45 means 07:45. Update advances both the clock and an awake counter, and snaps each to the
 * next whole hour when the hundredths reach 60. It also writes an HH:MM string to two texts and
 * fires the alarm. Each clock hour calls OneHourPassed, which steps streams, jobs and player
 * stats, and AmiSleeping reads the awake counter. Other scripts reach this object through the
 * static Instance set in Awake.
 */
using UnityEngine;
using NaughtyAttributes;
using UnityEngine.UI;
public class TimeManager : MonoBehaviour
{
    
    public float time;
    /// <summary>
    /// Clock units gained per real second; one unit is an hour and 0.01 is a minute.
    /// </summary>
    public float timeCounter;
    public string timeStr;
    public Text timeStrTxt;
    public Text phoneTimeTxt;

    public static TimeManager Instance;
    public Streams streams;
    /// <summary>
    /// Hours awake, in the same hour.hundredths form as time, which AmiSleeping compares with 7.
    /// </summary>
    public float awakeTime;
    public float requiredTimeForSleeping;
    public JobKing jobKing;

    public AlarmApp alarmApp;

    private void Awake()
    {
        Instance = this;   
    }


    private void Update()
    {
        time += Time.deltaTime*timeCounter;
        awakeTime += Time.deltaTime * timeCounter;

        // Example: at 7.60 the clock becomes 8 and OneHourPassed runs. For a snap to happen, some
        // frame must see a value between h.60 and the next whole hour.
        if(time >=0.60 && time<1)
        {
            time = 1;
            OneHourPassed();
        }
        else if (time >= 1.60 && time < 2)
        {
            time = 2;
            OneHourPassed();
        }
        else if (time >= 2.60 && time < 3)
        {
            time = 3;
            OneHourPassed();
        }
        else if (time >= 3.60 && time < 4)
        {
            time = 4;
            OneHourPassed();
        }
        else if (time >= 4.60f && time < 5)
        {
            time = 5;
            OneHourPassed();
        }
        else if (time >= 5.60f && time < 6)
        {
            time = 6;
            OneHourPassed();
        }
        else if (time >= 6.60 && time < 7)
        {
            time = 7;
            OneHourPassed();
        }
        else if (time >= 7.60 && time < 8)
        {
            time = 8;
            OneHourPassed();
        }
        else if (time >= 8.60 && time < 9)
        {
            time = 9;
            OneHourPassed();
        }
        else if (time >= 9.60 && time < 10)
        {
            time = 10;
            OneHourPassed();

        }
        else if (time >= 10.60 && time < 11)
        {
            time = 11;
            OneHourPassed();
        }
        else if (time >= 11.60 && time < 12)
        {
            time = 12;
            OneHourPassed();
        }
        else if (time >= 12.60 && time < 13)
        {
            time = 13;
            OneHourPassed();
        }
        else if (time >= 13.60 && time < 14)
        {
            time = 14;
            OneHourPassed();
        }
        else if (time >= 14.60 && time < 15)
        {
            time = 15;
            OneHourPassed();
        }
        else if (time >= 15.60 && time < 16)
        {
            time = 16;
            OneHourPassed();
        }
        else if (time >= 16.60 && time < 17)
        {
            time = 17;
            OneHourPassed();
        }
        else if (time >= 17.60 && time < 18)
        {
            time = 18;
            OneHourPassed();
        }
        else if (time >= 18.60 && time < 19)
        {
            time = 19;
            OneHourPassed();
        }
        else if (time >= 19.60 && time < 20)
        {
            time = 20;
            OneHourPassed();
        }
        else if (time >= 20.60 && time < 21)
        {
            time = 21;
            OneHourPassed();
        }
        else if (time >= 21.60 && time < 22)
        {
            time = 22;
            OneHourPassed();
        }
        else if (time >= 22.60 && time < 23)
        {
            time = 23;
            OneHourPassed();
        }
        else if (time >= 23.60 && time < 24)
        {
            // After 23.60 the clock wraps to 0 instead of 24, and the hour step still runs.
            time = 0;
            OneHourPassed();
        }

        if (time<10)
        {

            // The hour digit is at index 0 and the two minute digits start at index 2, which skips
            // the separator, so 7.05 gives 07:05. Values such as 7 or 7.5 are too short, so the
            // previous timeStr stays.
            if(time.ToString().Length>=4)
            {
                timeStr = "0" + time.ToString().Substring(0, 1)
                + ":" + time.ToString().Substring(2, 2);
            }
        }
        else
        {
            // The same rule applies to two-digit hours: 13.25 gives 13:25, while 13.2 keeps the
            // previous string.
            if(time.ToString().Length>=5)
            {
                timeStr = time.ToString().Substring(0, 2)
                + ":" + time.ToString().Substring(3, 2);
            }
        }

        timeStrTxt.text = timeStr;
        phoneTimeTxt.text = timeStr;


        // Snapping only reaches 11; from 11 on, the awake counter keeps its raw sum.
        if (awakeTime >= 0.60 && awakeTime < 1)
        {
            awakeTime = 1;
        }
        else if (awakeTime >= 1.60 && awakeTime < 2)
        {
            awakeTime = 2;
        }
        else if (awakeTime >= 2.60 && awakeTime < 3)
        {
            awakeTime = 3;
        }
        else if (awakeTime >= 3.60 && awakeTime < 4)
        {
            awakeTime = 4;
        }
        else if (awakeTime >= 4.60f && awakeTime < 5)
        {
            awakeTime = 5;
        }
        else if (awakeTime >= 5.60f && awakeTime < 6)
        {
            awakeTime = 6;
        }
        else if (awakeTime >= 6.60 && awakeTime < 7)
        {
            awakeTime = 7;
        }
        else if (awakeTime >= 7.60 && awakeTime < 8)
        {
            awakeTime = 8;
        }
        else if (awakeTime >= 8.60 && awakeTime < 9)
        {
            awakeTime = 9;
        }
        else if (awakeTime >= 9.60 && awakeTime < 10)
        {
            awakeTime = 10;
        }
        else if (awakeTime >= 10.60 && awakeTime < 11)
        {
            awakeTime = 11;
        }


        if(alarmApp.alarmisOn)
        {
            // The alarm fires within one game minute after alarmHour. It is switched off before
            // the phone opens it, so it fires once.
            if(time >=alarmApp.alarmHour && time<=alarmApp.alarmHour+0.01f)
            {
                alarmApp.alarmisOn = false;
                PhoneManager.Instance.OpenAlarm();
            }
        }

    }

    /// <summary>
    /// Called once per clock hour. It refreshes and orders the streamer list, checks the job timer
    /// and steps the player stats, in that order.
    /// </summary>
    public void OneHourPassed()
    {
        streams.SetStreamerList();
        streams.ListedHighViewerToLow();
        jobKing.CheckJobTimer();
        PlayerStats.Instance.OneHourPassed();
    }

     public bool AmiSleeping()
    {
        // Example: an awakeTime of 5.30 leaves requiredTimeForSleeping at 1.7. The result is true
        // from 7 on.
        requiredTimeForSleeping = 7-awakeTime;
        if(awakeTime>=7)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
