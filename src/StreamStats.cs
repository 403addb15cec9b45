/*
 * Runs a simulated stream clock while ops.streamisStart is true, shows it as hour+minute, and near
 * each ten-minute mark asks StreamManager to run Stream10Minute two seconds later. The
 * stream10Minute flag gates that call: it is cleared when a call is scheduled and set again by
 * Stream10MinuteTrigger, or every frame while no stream runs. The open and close methods swap the
 * stats panel animation with the button that reopens it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StreamStats : MonoBehaviour
{
    public Animator streamStatsAnim;
    public GameObject openStreamStatsPanelBtn;
    public Ops ops;
    public Text streamTimeTxt;
    public Text nicknameTxt;

    /// <summary>
    /// Fractional in-game minutes, shown rounded with F0.
    /// </summary>
    public float streamMinute;
    public float streamHour;
    public float speed;
    /// <summary>
    /// True while a ten-minute call may be scheduled.
    /// </summary>
    private bool stream10Minute = true;
    public StreamManager streamManager;

    private void Update()
    {
        if(ops.streamisStart)
        {
            // The nickname is read from PlayerPrefs every frame while streaming.
            nicknameTxt.text = PlayerPrefs.GetString("blendernickname");

            if(streamMinute < 60)
            {
                // Advances speed * 100 minutes per real second; speed 0.1 gives 10 in-game minutes
                // per second.
                streamMinute += Time.deltaTime * speed * 100;
            }
            else
            {
                // The overshoot is dropped rather than carried, so 60.4 becomes 0 on the next
                // frame.
                streamMinute = 0;
                streamHour++;               
            }

            // For example, hour 2 and minute 37.6 display as 2+38.
            streamTimeTxt.text = streamHour.ToString() + "+" + streamMinute.ToString("F0");

            // Each window is one minute wide, so a frame whose step exceeds one minute can pass a
            // mark without entering its window.
            if(streamMinute >= 10 && streamMinute <= 11)
            {
                if(stream10Minute)
                {
                    // No further mark can schedule until Stream10MinuteTrigger runs two seconds
                    // later, so marks reached during that delay are passed over.
                    Invoke("Stream10MinuteTrigger", 2);
                    stream10Minute = false;
                }
            }
            else if (streamMinute >= 20 && streamMinute <= 21)
            {
                if (stream10Minute)
                {
                    Invoke("Stream10MinuteTrigger", 2);
                    stream10Minute = false;
                }
            }
            else if (streamMinute >= 30 && streamMinute <= 31)
            {
                if (stream10Minute)
                {
                    Invoke("Stream10MinuteTrigger", 2);
                    stream10Minute = false;
                }
            }
            else if (streamMinute >= 40 && streamMinute <= 41)
            {
                if (stream10Minute)
                {
                    Invoke("Stream10MinuteTrigger", 2);
                    stream10Minute = false;
                }
            }
            else if (streamMinute >= 50 && streamMinute <= 51)
            {
                if (stream10Minute)
                {
                    Invoke("Stream10MinuteTrigger", 2);
                    stream10Minute = false;
                }
            }
            else if (streamMinute >= 60 && streamMinute <= 61)
            {
                if (stream10Minute)
                {
                    Invoke("Stream10MinuteTrigger", 2);
                    stream10Minute = false;
                }
            }
        }
        else
        {
            // Re-arms while no stream runs so the next stream can trigger at its first mark.
            stream10Minute = true;
        }
    }

    public void OpenStreamStats()
    {
        streamStatsAnim.SetBool("open", true);
        openStreamStatsPanelBtn.SetActive(false);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1);
    }
    public void CloseStreamStats()
    {
        streamStatsAnim.SetBool("open", false);
        openStreamStatsPanelBtn.SetActive(true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1);

    }

    /// <summary>
    /// Called by name through Invoke, so the string in Update must match this method's name.
    /// </summary>
    public void Stream10MinuteTrigger()
    {
        stream10Minute = true;
        streamManager.Stream10Minute();
    }

    /// <summary>
    /// Only the clock is zeroed; the trigger flag and any pending Invoke are left as they are.
    /// </summary>
    public void ResetStats()
    {
        streamMinute = 0;
        streamHour = 0;
        // If the panel is shown, keeps the reopen button hidden.
        if (streamStatsAnim.GetBool("open"))
        {
            openStreamStatsPanelBtn.SetActive(false);
        }
    }
}
