/*
 * Simulates the audience of a live stream for a game: a live viewer count, follower and subscriber
 * totals held on BlenderShowAds.Instance, and timed donation and subscription events handed to
 * DonateManager. StreamFirstStart launches a coroutine that sizes an opening audience from the
 * follower total, sets the day's viewer cap from SleepManager's day and ops.streamValue, and feeds
 * viewers in over a few seconds; Stream10Minute then moves the audience up or down within that
 * cap. While ops.streamisStart is true, Update formats the counters, eases the follower total
 * toward targetFollowers and, on a random timer (20 to 29 seconds the first time, 10 to 29 after),
 * calls CheckDonateSubFollower, which raises the follower target and viewers and starts the
 * donation and subscription coroutines. CheckSleep reads the startStreamtoday flag set by
 * Stream10Minute to decide whether followers and subscribers decay at day end, and the toxic
 * percentage is saved and loaded through PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Awake publishes the component through Instance, and Start reads BlenderShowAds.Instance, so that
/// singleton has to exist by the time this object's Start runs.
/// </summary>
public class StreamManager : MonoBehaviour
{
    /// <summary>
    /// streamisStart gates all per-frame stream work in Update and the delayed average report;
    /// streamValue lifts the viewer cap from day 5 on and scales donation amounts in
    /// CheckDonateSubFollower.
    /// </summary>
    public Ops ops;


    /// <summary>
    /// Update overrides the active state of both panels every frame: on while ops.streamisStart is
    /// true, off otherwise.
    /// </summary>
    public GameObject streamStatsPanel;
    public GameObject chatPanel;
    /// <summary>
    /// Current audience size. Update floors it at 0 each frame; the opening ramp, BosstFollower and
    /// Stream10Minute add to or subtract from it, and donation and subscription coroutines only
    /// emit while it is above 2.
    /// </summary>
    public int liveViewerCount;
    public Text liveViewerTxt;
    public Slider toxicSlider;
    /// <summary>
    /// Percentage shown on toxicSlider and as text with one decimal; Update floors it at 0 but sets
    /// no upper bound.
    /// </summary>
    public float toxicCount;
    public Text toxicCountTxt;
    public Text totalfollowers;

    /// <summary>
    /// Assigned in Awake; with more than one StreamManager in a scene, the last one to wake is the
    /// one other code reaches.
    /// </summary>
    public static StreamManager Instance;

    /// <summary>
    /// Raised when subTimer passes subTarget and consumed on the next frame, so the donation/sub
    /// roll runs one frame after the timer expires and once per expiry.
    /// </summary>
    bool checkSub;
    /// <summary>
    /// Seconds accumulated only while the stream is on; stopping the stream does not reset it, so a
    /// paused count resumes where it left off.
    /// </summary>
    float subTimer = 0;
    /// <summary>
    /// Seconds between rolls. Both Start and SetSubTarget use the int overload of Random.Range,
    /// whose upper bound is excluded, giving whole numbers 20 to 29 and 10 to 29.
    /// </summary>
    float subTarget;

    /// <summary>
    /// Follower total that Update eases BlenderShowAds.Instance.totalFollowers toward; copied from
    /// the live total in Start and StreamFirstStart and raised by BosstFollower.
    /// </summary>
    int targetFollowers;
    /// <summary>
    /// Supplies the per-language donation message lists; any list that gets picked must hold at
    /// least one entry, since Random.Range(0, 0) returns 0 and indexing an empty list throws.
    /// </summary>
    public CommentManager commentManager;
    /// <summary>
    /// Its streamHour decides whether Stream10Minute may take viewers away inside the growth branch
    /// and whether it raises startStreamtoday.
    /// </summary>
    public StreamStats streamStats;
    public Image subImage;
    public Image blenderSubImage;
    public Text subCountTxt;

    /// <summary>
    /// Ceiling for viewer growth in Stream10Minute, recomputed each time the opening coroutine
    /// runs; before that it is 0, so any earlier Stream10Minute call goes straight to its losing
    /// branch.
    /// </summary>
    int viewerLimit;
    /// <summary>
    /// Marks that a stream reached at least one hour today; Stream10Minute sets it and CheckSleep
    /// reads and clears it, so it has to be set before CheckSleep runs for the day to skip decay.
    /// </summary>
    public bool startStreamtoday;

    /// <summary>
    /// Its isDonateCome() decides, per donation event, whether DonateRoutine emits it;
    /// subscriptions never consult it.
    /// </summary>
    public DecisionPanel decisionPanel;

    /// <summary>
    /// Handle kept so Update can stop the opening ramp when the stream is switched off; each
    /// StreamFirstStart call overwrites it.
    /// </summary>
    Coroutine StreamStartingRoutine;

    /// <summary>
    /// The first roll target here is 20 to 29 seconds, longer than the 10 to 29 used after every
    /// roll.
    /// </summary>
    private void Start()
    {
        subTarget = Random.Range(20, 30);
        targetFollowers = BlenderShowAds.Instance.totalFollowers;
    }

    private void Awake()
    {
        Instance = this;
    }


    /// <summary>
    /// Starts a new stream's audience. Calling it again while an earlier ramp is still running
    /// starts a second ramp, and only the newest handle is kept for stopping.
    /// </summary>
    public void StreamFirstStart()
    {
        // Without this resync, Update's easing would pull the total back toward a target left from
        // an earlier stream or from before CheckSleep lowered the total, since CheckSleep does not
        // touch targetFollowers.
        targetFollowers = BlenderShowAds.Instance.totalFollowers;

        liveViewerCount = 0;

        // A coroutine runs synchronously up to its first yield, so viewerLimit is already set when
        // this call returns.
        StreamStartingRoutine = StartCoroutine(StreamStartingLiveViewerFirstCome());

        // Invoke looks the method up by name, so renaming SendAverageViewer silently breaks the
        // report. The ramp lasts at most 31 seconds of scaled time, so after 60 it has finished or
        // been stopped.
        Invoke("SendAverageViewer", 60);

    }

    /// <summary>
    /// Skipped if the stream has ended before the 60 seconds ran out, so a stopped stream reports
    /// nothing.
    /// </summary>
    void SendAverageViewer()
    {
        if (ops.streamisStart)
        {
            AverageViewer.Instance.AverageViewerSended(liveViewerCount);
        }
    }


    /// <summary>
    /// Three phases: pick an expected opening audience from the follower total, set viewerLimit for
    /// the current day, then feed viewers in over a few seconds.
    /// </summary>
    IEnumerator StreamStartingLiveViewerFirstCome()
    {
        int _startedExpectedViewer = 5;

        // Bands are tested from the lowest up, so a total lands in the first band whose bound it
        // is under, and every int falls into one band. Int Random.Range excludes its max: 35
        // followers misses the under-30 band, hits the under-50 band and yields 5 to 14.
        if (BlenderShowAds.Instance.totalFollowers < 0)
        {
            // A negative total gets no opening viewers, so none of the ramp loops below run.
            _startedExpectedViewer = 0;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 5)
        {
            // Zero followers land here, not in the branch above, and still draw 1 to 3 expected
            // viewers.
            _startedExpectedViewer = Random.Range(1, 4);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 10)
        {
            _startedExpectedViewer = Random.Range(4, 8);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 20)
        {
            _startedExpectedViewer = Random.Range(5, 12);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 30)
        {
            _startedExpectedViewer = Random.Range(5, 15);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 50)
        {
            _startedExpectedViewer = Random.Range(5, 15);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 70)
        {
            _startedExpectedViewer = Random.Range(5, 20);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 100)
        {
            _startedExpectedViewer = Random.Range(10, 25);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 150)
        {
            _startedExpectedViewer = Random.Range(10, 35);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 200)
        {
            _startedExpectedViewer = Random.Range(10, 45);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 300)
        {
            _startedExpectedViewer = Random.Range(10, 50);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 500)
        {
            _startedExpectedViewer = Random.Range(15, 50);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 700)
        {
            _startedExpectedViewer = Random.Range(20, 70);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 1000)
        {
            _startedExpectedViewer = Random.Range(25, 75);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 1500)
        {
            _startedExpectedViewer = Random.Range(30, 100);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 2000)
        {
            _startedExpectedViewer = Random.Range(35, 120);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 3000)
        {
            _startedExpectedViewer = Random.Range(35, 150);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 4000)
        {
            _startedExpectedViewer = Random.Range(40, 200);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 5000)
        {
            _startedExpectedViewer = Random.Range(50, 285);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 6000)
        {
            _startedExpectedViewer = Random.Range(70, 350);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 7000)
        {
            _startedExpectedViewer = Random.Range(70, 450);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 8000)
        {
            _startedExpectedViewer = Random.Range(100, 500);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 10000)
        {
            _startedExpectedViewer = Random.Range(120, 600);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 15000)
        {
            _startedExpectedViewer = Random.Range(150, 800);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 20000)
        {
            _startedExpectedViewer = Random.Range(250, 1000);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 25000)
        {
            _startedExpectedViewer = Random.Range(350, 1400);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 30000)
        {
            _startedExpectedViewer = Random.Range(500, 1800);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 40000)
        {
            _startedExpectedViewer = Random.Range(600, 2200);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 50000)
        {
            _startedExpectedViewer = Random.Range(600, 2300);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 70000)
        {
            _startedExpectedViewer = Random.Range(650, 2400);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 85000)
        {
            _startedExpectedViewer = Random.Range(650, 2500);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 100000)
        {
            _startedExpectedViewer = Random.Range(750, 2500);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 120000)
        {
            _startedExpectedViewer = Random.Range(800, 2700);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 150000)
        {
            _startedExpectedViewer = Random.Range(1000, 3000);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 200000)
        {
            _startedExpectedViewer = Random.Range(1500, 4000);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 300000)
        {
            _startedExpectedViewer = Random.Range(2000, 4500);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 400000)
        {
            _startedExpectedViewer = Random.Range(2500, 5000);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 500000)
        {
            _startedExpectedViewer = Random.Range(3200, 5500);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 750000)
        {
            _startedExpectedViewer = Random.Range(3500, 8000);
        }
        else if (BlenderShowAds.Instance.totalFollowers < 1000000)
        {
            _startedExpectedViewer = Random.Range(5000, 10000);
        }
        else if (BlenderShowAds.Instance.totalFollowers >= 1000000)
        {
            // The last band is open-ended: a million or more followers gives 10000 to 24999
            // expected viewers.
            _startedExpectedViewer = Random.Range(10000, 25000);
        }


        // viewerLimit caps later growth in Stream10Minute, not this ramp; the ramp adds its
        // viewers regardless, so an opening audience can start above the cap and then be worn
        // down.
        if (SleepManager.Instance.day == 0)
        {
            // Days 0 to 4 use a fixed cap that ignores ops.streamValue.
            viewerLimit = 10;
        }
        else if (SleepManager.Instance.day == 1)
        {
            viewerLimit = 20;
        }
        else if (SleepManager.Instance.day == 2)
        {
            viewerLimit = 50;
        }
        else if (SleepManager.Instance.day == 3)
        {
            viewerLimit = 100;
        }
        else if (SleepManager.Instance.day == 4)
        {
            viewerLimit = 125;
        }
        else if (SleepManager.Instance.day == 5)
        {
            // From day 5 a high enough streamValue lifts the cap one step: day 8 with streamValue
            // 4 gives 300, with 5 or more gives 500. The needed value rises to 6, 7, 8, 8 and 9 on
            // days 9 to 13.
            if (ops.streamValue >= 5)
            {
                viewerLimit = 150;
            }
            else
            {
                viewerLimit = 125;
            }

        }
        else if (SleepManager.Instance.day == 6)
        {

            if (ops.streamValue >= 5)
            {
                viewerLimit = 200;
            }
            else
            {
                viewerLimit = 150;
            }

        }
        else if (SleepManager.Instance.day == 7)
        {

            if (ops.streamValue >= 5)
            {
                viewerLimit = 300;
            }
            else
            {
                viewerLimit = 200;
            }


        }
        else if (SleepManager.Instance.day == 8)
        {
            if (ops.streamValue >= 5)
            {
                viewerLimit = 500;
            }
            else
            {
                viewerLimit = 300;
            }


        }
        else if (SleepManager.Instance.day == 9)
        {

            if (ops.streamValue >= 6)
            {
                viewerLimit = 750;
            }
            else
            {
                viewerLimit = 500;
            }

        }
        else if (SleepManager.Instance.day == 10)
        {

            if (ops.streamValue >= 7)
            {
                viewerLimit = 1000;
            }
            else
            {
                viewerLimit = 750;
            }


        }
        else if (SleepManager.Instance.day == 11)
        {

            if (ops.streamValue >= 8)
            {
                viewerLimit = 1500;
            }
            else
            {
                viewerLimit = 1000;
            }

        }
        else if (SleepManager.Instance.day == 12)
        {

            if (ops.streamValue >= 8)
            {
                viewerLimit = 2000;
            }
            else
            {
                viewerLimit = 1500;
            }

        }
        else if (SleepManager.Instance.day == 13)
        {

            if (ops.streamValue >= 9)
            {
                viewerLimit = 2500;
            }
            else
            {
                viewerLimit = 2000;
            }


        }
        else if (SleepManager.Instance.day > 13)
        {
            // After day 13 the cap is large enough not to limit growth; a negative day matches no
            // branch and leaves the previous viewerLimit in place.
            viewerLimit = 99999999;
        }



        yield return new WaitForSeconds(1);

        // Bigger expected audiences get more 2-second steps: 15, 10, 5 or 2, so the ramp takes
        // from about 5 to about 31 seconds including the one-second pause.
        if (_startedExpectedViewer > 30)
        {
            for (int i = 0; i < 15; i++)
            {
                yield return new WaitForSeconds(2);
                // Each step draws an amount by Random.Range between an eighth and a fifteenth of
                // the expected audience. Example: an expected 300 gives bounds 37 and 20, so 15
                // steps add on the order of 300 to 555 viewers.
                liveViewerCount += Random.Range(_startedExpectedViewer / 8, _startedExpectedViewer / 15);
            }
        }
        else if (_startedExpectedViewer > 20)
        {
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(2);
                // Integer division drops the remainder: an expected 25 adds 2 per step, 20 in
                // total over 10 steps.
                liveViewerCount += _startedExpectedViewer / 10;
            }
        }
        else if (_startedExpectedViewer > 10)
        {
            for (int i = 0; i < 5; i++)
            {
                yield return new WaitForSeconds(2);
                // An expected 12 adds 12 / 5 = 2 per step, 10 in total over five steps.
                liveViewerCount += _startedExpectedViewer / 5;
            }
        }
        else if (_startedExpectedViewer >= 1)
        {
            for (int i = 0; i < 2; i++)
            {
                yield return new WaitForSeconds(2);
                // An expected 3 adds 1 per step and 2 in total; an expected 1 adds 1 / 2 = 0 per
                // step, so the smallest audiences gain nothing from the ramp.
                liveViewerCount += _startedExpectedViewer / 2;
            }
        }





    }

    public void SaveToxicCount()
    {
        // Unity writes PlayerPrefs to disk on a clean quit or an explicit PlayerPrefs.Save call,
        // and this method makes neither.
        PlayerPrefs.SetFloat("streamtoxiccount", toxicCount);
    }

    public void LoadToxicCount()
    {
        // A missing key reads as 0, so a first run starts at zero toxicity. The slider and text
        // are refreshed here because Update only redraws them while the stream is on.
        toxicCount = PlayerPrefs.GetFloat("streamtoxiccount");
        toxicSlider.value = toxicCount;
        // A percent sign in front, then one decimal: 12.34 shows as "%12.3".
        toxicCountTxt.text = "%" + (toxicCount).ToString("F1");
    }

    /// <summary>
    /// Per-frame driver: floors the counters, then either runs the live view (text, follower
    /// easing, roll timer) or hides the panels and halts the opening ramp.
    /// </summary>
    private void Update()
    {
        // Copied every frame, stream on or off, so subImage always mirrors blenderSubImage.
        subImage.sprite = blenderSubImage.sprite;

        // Floors applied before any display or roll, so the rest of this frame never sees a
        // negative toxic or viewer value; followers and subscribers are not floored here.
        if (toxicCount < 0)
        {
            toxicCount = 0;
        }
        if (liveViewerCount < 0)
        {
            liveViewerCount = 0;
        }

        if (ops.streamisStart)
        {
            streamStatsPanel.SetActive(true);
            chatPanel.SetActive(true);

            // live viewer count
            if (liveViewerCount >= 1000 && liveViewerCount <= 9999)
            {
                // Four digits get a dot after the first one and keep every digit: 1234 shows as
                // "1.234".
                liveViewerTxt.text = liveViewerCount.ToString().Substring(0, 1) + "." + liveViewerCount.ToString().Substring(1);
            }
            else if (liveViewerCount >= 10000 && liveViewerCount <= 99999)
            {
                // Five digits get the dot after two: 12345 shows as "12.345".
                liveViewerTxt.text = liveViewerCount.ToString().Substring(0, 2) + "." + liveViewerCount.ToString().Substring(2);
            }
            else if (liveViewerCount >= 100000 && liveViewerCount <= 999999)
            {
                // Six digits keep only the first three plus K, with no rounding, so 123456 and
                // 123999 both read "123K".
                liveViewerTxt.text = liveViewerCount.ToString().Substring(0, 3) + "K";
            }
            else if (liveViewerCount >= 1000000)
            {
                // Integer maths gives one decimal: 1234567 / 1000000 = 1 and 1234567 / 100000 % 10
                // = 2, shown as "1.2M", truncated rather than rounded.
                liveViewerTxt.text = liveViewerCount / 1000000 + "." + liveViewerCount / 100000 % 10 + "M";
            }
            else
            {
                // Below 1000 the plain number; a negative count cannot reach here because it was
                // floored above.
                liveViewerTxt.text = liveViewerCount.ToString();
            }

            // TOTAL FOLLOWERS COUNT




            BlenderShowAds.Instance.totalFollowers = (int)Mathf.MoveTowards(BlenderShowAds.Instance.totalFollowers, targetFollowers, Time.deltaTime * 100 < 1 ? 1 : Time.deltaTime * 100);


            // Just before this check the follower total is stepped toward targetFollowers by the
            // larger of 1 and Time.deltaTime × 100, then truncated to int. At 60 fps the step is
            // about 1.67, so 100 becomes 101 on the way up and 98 on the way down; MoveTowards
            // never overshoots and the step is at least 1, so the total ends exactly on the
            // target. The display then uses the same format as the viewer count.
            if (BlenderShowAds.Instance.totalFollowers >= 1000 && BlenderShowAds.Instance.totalFollowers <= 9999)
            {
                totalfollowers.text = BlenderShowAds.Instance.totalFollowers.ToString().Substring(0, 1) + "." + BlenderShowAds.Instance.totalFollowers.ToString().Substring(1);
            }
            else if (BlenderShowAds.Instance.totalFollowers >= 10000 && BlenderShowAds.Instance.totalFollowers <= 99999)
            {
                totalfollowers.text = BlenderShowAds.Instance.totalFollowers.ToString().Substring(0, 2) + "." + BlenderShowAds.Instance.totalFollowers.ToString().Substring(2);
            }
            else if (BlenderShowAds.Instance.totalFollowers >= 100000 && BlenderShowAds.Instance.totalFollowers <= 999999)
            {
                // Same truncating K format as the viewer count.
                totalfollowers.text = BlenderShowAds.Instance.totalFollowers.ToString().Substring(0, 3) + "K";
            }
            else if (BlenderShowAds.Instance.totalFollowers >= 1000000)
            {
                totalfollowers.text = BlenderShowAds.Instance.totalFollowers / 1000000 + "." + BlenderShowAds.Instance.totalFollowers / 100000 % 10 + "M";
            }
            else
            {
                totalfollowers.text = BlenderShowAds.Instance.totalFollowers.ToString();
            }



            // Subscribers are shown as stored, with no easing toward a target, in the same format.
            if (BlenderShowAds.Instance.totalSubs >= 1000 && BlenderShowAds.Instance.totalSubs <= 9999)
            {
                subCountTxt.text = BlenderShowAds.Instance.totalSubs.ToString().Substring(0, 1) + "." + BlenderShowAds.Instance.totalSubs.ToString().Substring(1);
            }
            else if (BlenderShowAds.Instance.totalSubs >= 10000 && BlenderShowAds.Instance.totalSubs <= 99999)
            {
                subCountTxt.text = BlenderShowAds.Instance.totalSubs.ToString().Substring(0, 2) + "." + BlenderShowAds.Instance.totalSubs.ToString().Substring(2);
            }
            else if (BlenderShowAds.Instance.totalSubs >= 100000 && BlenderShowAds.Instance.totalSubs <= 999999)
            {
                subCountTxt.text = BlenderShowAds.Instance.totalSubs.ToString().Substring(0, 3) + "K";
            }
            else if (BlenderShowAds.Instance.totalSubs >= 1000000)
            {
                subCountTxt.text = BlenderShowAds.Instance.totalSubs / 1000000 + "." + BlenderShowAds.Instance.totalSubs / 100000 % 10 + "M";
            }
            else
            {
                subCountTxt.text = BlenderShowAds.Instance.totalSubs.ToString();
            }




            // Refreshed every frame while live, so any change to toxicCount appears at once.
            toxicSlider.value = toxicCount;
            toxicCountTxt.text = "%" + (toxicCount).ToString("F1");



            // Two-phase timer: one frame raises checkSub when subTimer reaches subTarget; the next
            // frame resets the timer, rolls followers, donations and subscriptions, and draws a
            // new 10 to 29 second target. Example: with a target of 15 the roll fires about 15
            // seconds plus one frame after the last one.
            if (checkSub)
            {
                subTimer = 0;
                checkSub = false;
                CheckDonateSubFollower();

                SetSubTarget();

            }
            else
            {
                // Time.deltaTime is scaled time, so a Time.timeScale of 0 also pauses the roll
                // timer.
                subTimer += Time.deltaTime;

                if (subTimer >= subTarget)
                {
                    checkSub = true;
                }
            }



        }
        else
        {

            // Re-hidden every idle frame, so the panels stay off for as long as the stream is not
            // running.
            streamStatsPanel.SetActive(false);
            chatPanel.SetActive(false);

            // Stops the opening ramp if the stream ends mid-ramp, so no viewers are added after
            // the stream is off.
            if(StreamStartingRoutine != null)
            {
                StopCoroutine(StreamStartingRoutine);
            }
            


        }

    }


    /// <summary>
    /// Scratch values for one CheckDonateSubFollower call; DonateRoutine and SubRoutine receive
    /// copies as arguments, so later rolls do not change events already queued.
    /// </summary>
    int _subLoopCount;
    float _donateValue;

    /// <summary>
    /// Called from Update once per timer expiry. Sizes a donation amount from the audience, scales
    /// it by streamValue, then lets the audience tier choose the follower boost and the odds and
    /// counts of donation and subscription events.
    /// </summary>
    public void CheckDonateSubFollower()
    {

        // The int overload of Random.Range makes the base amount a whole number: under 10 viewers
        // gives 1 to 4, 5000 or more gives 1 to 99.
        if (liveViewerCount < 10)
        {
            _donateValue = Random.Range(1, 5);
        }
        else if (liveViewerCount < 100)
        {
            _donateValue = Random.Range(1, 10);
        }
        else if (liveViewerCount < 200)
        {
            _donateValue = Random.Range(1, 15);
        }
        else if (liveViewerCount < 500)
        {
            _donateValue = Random.Range(1, 25);
        }
        else if (liveViewerCount < 1000)
        {
            _donateValue = Random.Range(1, 30);
        }
        else if (liveViewerCount < 2000)
        {
            _donateValue = Random.Range(1, 30);
        }
        else if (liveViewerCount < 3000)
        {
            _donateValue = Random.Range(1, 35);
        }
        else if (liveViewerCount < 4000)
        {
            _donateValue = Random.Range(1, 50);
        }
        else if (liveViewerCount < 5000)
        {
            _donateValue = Random.Range(1, 50);
        }
        else if (liveViewerCount >= 5000)
        {
            _donateValue = Random.Range(1, 100);
        }



        // Scales the amount by streamValue: 12 and above keeps it whole, 7 to 11 keep 40 to 80
        // percent, anything lower 35 percent. Example: 150 viewers draws 1 to 14, and a draw of 10
        // at streamValue 9 becomes 6.
        if (ops.streamValue >= 12)
        {
            _donateValue *= 1f;
        }
        else if (ops.streamValue >= 11)
        {
            _donateValue *= .8f;
        }
        else if (ops.streamValue >= 10)
        {
            _donateValue *= .7f;
        }
        else if (ops.streamValue >= 9)
        {
            _donateValue *= .6f;
        }
        else if (ops.streamValue >= 8)
        {
            _donateValue *= .5f;
        }
        else if (ops.streamValue >= 7)
        {
            _donateValue *= .4f;
        }
        else
        {
            _donateValue *= .35f;
        }




        // Tiers below 50 viewers pass 0 to Donate and Sub, so each coroutine emits a single event;
        // Random.value > .7 is about a 30 percent chance, rising to about 60 percent in the
        // under-50 tier.
        if (liveViewerCount < 10)
        {
            // Random.Range(1, 2) always returns 1, so this tier gains exactly one follower per
            // roll.
            BosstFollower(Random.Range(1, 2));

            if (Random.value > .7f)
            {
                Donate(_donateValue, 0);
            }

            if (Random.value > .7f)
            {
                _subLoopCount = 0;
                Sub(_subLoopCount);
            }

        }
        else if (liveViewerCount < 20)
        {
            BosstFollower(Random.Range(1, 3));

            if (Random.value > .5f)
            {
                Donate(_donateValue, 0);
            }

            if (Random.value > .5f)
            {
                _subLoopCount = 0;
                Sub(_subLoopCount);
            }

        }
        else if (liveViewerCount < 30)
        {
            BosstFollower(Random.Range(1, 4));

            if (Random.value > .45f)
            {
                Donate(_donateValue, 0);
            }

            if (Random.value > .45f)
            {
                _subLoopCount = 0;
                Sub(_subLoopCount);
            }

        }
        else if (liveViewerCount < 50)
        {
            BosstFollower(Random.Range(1, 5));

            if (Random.value > .4f)
            {
                Donate(_donateValue, 0);
            }

            if (Random.value > .4f)
            {
                _subLoopCount = 0;
                Sub(_subLoopCount);
            }

        }
        else if (liveViewerCount < 80)
        {
            // From 50 viewers the counts are 1 or 2, which sends the coroutines into their loop
            // branch, where each event waits its own 3 to 6 seconds.
            BosstFollower(Random.Range(2, 6));

            if (Random.value > .4f)
            {
                Donate(_donateValue, Random.Range(1, 3));
            }

            if (Random.value > .4f)
            {
                _subLoopCount = Random.Range(1, 3);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 120)
        {
            BosstFollower(Random.Range(2, 8));

            if (Random.value > .3f)
            {
                Donate(_donateValue, Random.Range(1, 3));
            }

            if (Random.value > .3f)
            {
                _subLoopCount = Random.Range(1, 3);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 200)
        {
            BosstFollower(Random.Range(3, 10));

            if (Random.value > .25f)
            {
                Donate(_donateValue, Random.Range(1, 3));
            }

            if (Random.value > .25f)
            {
                _subLoopCount = Random.Range(1, 3);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 300)
        {
            BosstFollower(Random.Range(5, 15));

            if (Random.value > .25f)
            {
                Donate(_donateValue, Random.Range(1, 4));
            }

            if (Random.value > .25f)
            {
                _subLoopCount = Random.Range(1, 4);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 500)
        {
            BosstFollower(Random.Range(10, 23));

            if (Random.value > .22f)
            {
                Donate(_donateValue, Random.Range(1, 4));
            }

            if (Random.value > .22f)
            {
                _subLoopCount = Random.Range(1, 4);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 750)
        {
            BosstFollower(Random.Range(10, 33));

            if (Random.value > .2f)
            {
                Donate(_donateValue, Random.Range(1, 4));
            }

            if (Random.value > .2f)
            {
                _subLoopCount = Random.Range(1, 4);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 1000)
        {
            BosstFollower(Random.Range(20, 40));

            if (Random.value > .2f)
            {
                Donate(_donateValue, Random.Range(1, 5));
            }

            if (Random.value > .2f)
            {
                _subLoopCount = Random.Range(1, 5);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 2000)
        {
            BosstFollower(Random.Range(30, 50));

            // From 1000 viewers each event type has about a 90 percent chance, and counts run from
            // 1 to 5.
            if (Random.value > .1f)
            {
                Donate(_donateValue, Random.Range(1, 6));
            }

            if (Random.value > .1f)
            {
                _subLoopCount = Random.Range(1, 6);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 3000)
        {
            BosstFollower(Random.Range(40, 60));

            if (Random.value > .1f)
            {
                Donate(_donateValue, Random.Range(1, 7));
            }

            if (Random.value > .1f)
            {
                _subLoopCount = Random.Range(1, 7);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 4000)
        {
            BosstFollower(Random.Range(50, 85));

            // About a 94 percent chance per event type here.
            if (Random.value > .06f)
            {
                Donate(_donateValue, Random.Range(1, 7));
            }

            if (Random.value > .06f)
            {
                _subLoopCount = Random.Range(1, 7);
                Sub(_subLoopCount);
            }
        }
        else if (liveViewerCount < 5000)
        {
            // From 4000 viewers donations and subscriptions always fire, each with 2 to 9 events,
            // so the single-event branch of the coroutines is never taken.
            BosstFollower(Random.Range(50, 185));

            _subLoopCount = Random.Range(2, 10);
            Donate(_donateValue, Random.Range(2, 10));
            Sub(_subLoopCount);
        }
        else if (liveViewerCount >= 5000)
        {
            BosstFollower(Random.Range(50, 250));

            _subLoopCount = Random.Range(2, 10);
            Donate(_donateValue, Random.Range(2, 10));
            Sub(_subLoopCount);

        }






    }

    /// <summary>
    /// Each call starts an independent coroutine, so overlapping rolls can have several donation
    /// sequences running at once; loopCount 0 means one event after a second, n above 0 means n
    /// spaced events.
    /// </summary>
    public void Donate(float value, int loopCount)
    {
        StartCoroutine(DonateRoutine(value, loopCount));
    }

    /// <summary>
    /// Same scheme as Donate: 0 gives one subscription after a second, n gives n spaced ones.
    /// </summary>
    public void Sub(int loopCount)
    {
        StartCoroutine(SubRoutine(loopCount));
    }


    /// <summary>
    /// Sets the target relative to the current eased total, not the previous target, so a boost
    /// arriving before an earlier one finished easing replaces it: total 100 with 105 pending and
    /// value 3 gives 103. It also adds a truncated 30 to 100 percent of the boost to live viewers,
    /// e.g. 10 × 0.45 adds 4.
    /// </summary>
    void BosstFollower(int value)
    {
        targetFollowers = BlenderShowAds.Instance.totalFollowers + value;

        liveViewerCount += (int)(value * Random.Range(.3f, 1f));

        // With value 1 the truncated share is usually 0, so this lifts an empty audience to 1 once
        // the channel has at least one follower.
        if (liveViewerCount < 1)
        {
            if (BlenderShowAds.Instance.totalFollowers >= 1)
            {
                liveViewerCount += 1;
            }

        }



    }
    /// <summary>
    /// Not called within this class. Growth needs both headroom under viewerLimit and fewer viewers
    /// than followers; with headroom but viewers already at the follower count nothing changes, and
    /// at or above the cap viewers always drop by the follower band's amount.
    /// </summary>
    public void Stream10Minute()
    {

        if (liveViewerCount < viewerLimit)
        {
            if (liveViewerCount < BlenderShowAds.Instance.totalFollowers)
            {
                // A coin flip (Random.value > .5) adds viewers; otherwise viewers drop only once
                // streamHour reaches 1, so the first hour never loses viewers in this branch.
                // Example: 250 followers, 40 viewers and a cap of 50 gain 5 to 14 or, after the
                // first hour, lose 3 to 6.
                if (BlenderShowAds.Instance.totalFollowers < 100)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(1, 10);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(1, 5);

                        }
                    }


                }
                else if (BlenderShowAds.Instance.totalFollowers < 300)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(5, 15);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(3, 7);

                        }
                    }
                }
                else if (BlenderShowAds.Instance.totalFollowers < 500)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(15, 30);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(7, 15);

                        }
                    }
                }
                else if (BlenderShowAds.Instance.totalFollowers < 1000)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(15, 50);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(10, 25);

                        }
                    }
                }
                else if (BlenderShowAds.Instance.totalFollowers < 2000)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(25, 50);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(15, 25);

                        }
                    }
                }
                else if (BlenderShowAds.Instance.totalFollowers < 3000)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(30, 70);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(20, 40);

                        }
                    }
                }
                else if (BlenderShowAds.Instance.totalFollowers < 4000)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(40, 100);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(25, 50);

                        }
                    }
                }
                else if (BlenderShowAds.Instance.totalFollowers < 5000)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(50, 150);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(25, 75);

                        }
                    }
                }
                else if (BlenderShowAds.Instance.totalFollowers < 6000)
                {
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(50, 200);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(25, 100);
                        }
                    }
                }
                else
                {
                    // The bands end at 6000; any larger follower total uses the 60 to 349 gain and
                    // 40 to 199 loss.
                    if (Random.value > .5)
                    {
                        liveViewerCount += Random.Range(60, 350);
                    }
                    else
                    {
                        if (streamStats.streamHour >= 1)
                        {
                            liveViewerCount -= Random.Range(40, 200);
                        }
                    }
                }

            }
        }
        else
        {
            // Over the cap the loss applies even in the first hour, with the same bands as the
            // growth branch's losses; Update floors a negative result at 0 on its next frame.
            if (BlenderShowAds.Instance.totalFollowers < 100)
            {

                liveViewerCount -= Random.Range(1, 5);

            }
            else if (BlenderShowAds.Instance.totalFollowers < 300)
            {

                liveViewerCount -= Random.Range(3, 7);

            }
            else if (BlenderShowAds.Instance.totalFollowers < 500)
            {

                liveViewerCount -= Random.Range(7, 15);

            }
            else if (BlenderShowAds.Instance.totalFollowers < 1000)
            {

                liveViewerCount -= Random.Range(10, 25);

            }
            else if (BlenderShowAds.Instance.totalFollowers < 2000)
            {

                liveViewerCount -= Random.Range(15, 25);

            }
            else if (BlenderShowAds.Instance.totalFollowers < 3000)
            {

                liveViewerCount -= Random.Range(20, 40);

            }
            else if (BlenderShowAds.Instance.totalFollowers < 4000)
            {

                liveViewerCount -= Random.Range(25, 50);

            }
            else if (BlenderShowAds.Instance.totalFollowers < 5000)
            {

                liveViewerCount -= Random.Range(25, 75);

            }
            else if (BlenderShowAds.Instance.totalFollowers < 6000)
            {

                liveViewerCount -= Random.Range(25, 100);

            }
            else
            {

                liveViewerCount -= Random.Range(40, 200);

            }

        }



        // Checked after the viewer change on every call, so the first call made once streamHour
        // reaches 1 raises the flag, whatever branch ran.
        if (streamStats.streamHour >= 1)
        {
            startStreamtoday = true;
        }





    }





    /// <summary>
    /// The viewer check happens once, after the first second; later events of a sequence still fire
    /// if the audience drops to 2 or fewer meanwhile. Each event passes
    /// decisionPanel.isDonateCome() first, then draws a random nickname and a message in the
    /// language saved under the "language" PlayerPrefs key.
    /// </summary>
    IEnumerator DonateRoutine(float donateValue, int donateLoop = 0)
    {
        yield return new WaitForSeconds(1);
        if (liveViewerCount > 2)
        {
            if (donateLoop == 0)
            {
                if (decisionPanel.isDonateCome())
                {
                    // allNicknames must hold at least one name: Random.Range(0, 0) returns 0 and
                    // indexing an empty array throws.
                    string nick = ChatManager.Instance.allNicknames[Random.Range(0, ChatManager.Instance.allNicknames.Length)];

                    string text = string.Empty;
                    // Language names are compared exactly; an unmatched or missing setting leaves
                    // the message empty, and the donation is still generated with empty text.
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        text = commentManager.donateMessagesEnglish[Random.Range(0, commentManager.donateMessagesEnglish.Count)];
                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        text = commentManager.donateMessagesChinese[Random.Range(0, commentManager.donateMessagesChinese.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "french")
                    {
                        text = commentManager.donateMessagesFrench[Random.Range(0, commentManager.donateMessagesFrench.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        text = commentManager.donateMessagesGerman[Random.Range(0, commentManager.donateMessagesGerman.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        text = commentManager.donateMessagesSpanish[Random.Range(0, commentManager.donateMessagesSpanish.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        text = commentManager.donateMessagesPortuguese[Random.Range(0, commentManager.donateMessagesPortuguese.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        text = commentManager.donateMessagesJapanese[Random.Range(0, commentManager.donateMessagesJapanese.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        text = commentManager.donateMessagesPolish[Random.Range(0, commentManager.donateMessagesPolish.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        text = commentManager.donateMessagesRussian[Random.Range(0, commentManager.donateMessagesRussian.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        text = commentManager.donateMessagesTurkish[Random.Range(0, commentManager.donateMessagesTurkish.Count)];

                    }




                    // false marks a donation, carrying the scaled amount.
                    DonateManager.Instance.GenerateDonate(false, nick, text, donateValue);
                }


            }
            else
            {
                for (int i = 0; i < donateLoop; i++)
                {


                    // Int Random.Range(3, 7) waits 3 to 6 whole seconds before each event, the
                    // first included, so a count of 2 spreads over about 7 to 13 seconds counting
                    // the opening one-second wait.
                    yield return new WaitForSeconds(Random.Range(3, 7));

                    // The gate is rolled again for each event, so single events of a sequence can
                    // be dropped.
                    if (decisionPanel.isDonateCome())
                    {
                        string nick = ChatManager.Instance.allNicknames[Random.Range(0, ChatManager.Instance.allNicknames.Length)];

                        string text = string.Empty;
                        if (PlayerPrefs.GetString("language") == "english")
                        {
                            text = commentManager.donateMessagesEnglish[Random.Range(0, commentManager.donateMessagesEnglish.Count)];
                        }
                        else if (PlayerPrefs.GetString("language") == "chinese")
                        {
                            text = commentManager.donateMessagesChinese[Random.Range(0, commentManager.donateMessagesChinese.Count)];

                        }
                        else if (PlayerPrefs.GetString("language") == "french")
                        {
                            text = commentManager.donateMessagesFrench[Random.Range(0, commentManager.donateMessagesFrench.Count)];

                        }
                        else if (PlayerPrefs.GetString("language") == "german")
                        {
                            text = commentManager.donateMessagesGerman[Random.Range(0, commentManager.donateMessagesGerman.Count)];

                        }
                        else if (PlayerPrefs.GetString("language") == "spanish")
                        {
                            text = commentManager.donateMessagesSpanish[Random.Range(0, commentManager.donateMessagesSpanish.Count)];

                        }
                        else if (PlayerPrefs.GetString("language") == "portuguese")
                        {
                            text = commentManager.donateMessagesPortuguese[Random.Range(0, commentManager.donateMessagesPortuguese.Count)];

                        }
                        else if (PlayerPrefs.GetString("language") == "japanese")
                        {
                            text = commentManager.donateMessagesJapanese[Random.Range(0, commentManager.donateMessagesJapanese.Count)];

                        }
                        else if (PlayerPrefs.GetString("language") == "polish")
                        {
                            text = commentManager.donateMessagesPolish[Random.Range(0, commentManager.donateMessagesPolish.Count)];

                        }
                        else if (PlayerPrefs.GetString("language") == "russian")
                        {
                            text = commentManager.donateMessagesRussian[Random.Range(0, commentManager.donateMessagesRussian.Count)];

                        }
                        else if (PlayerPrefs.GetString("language") == "turkish")
                        {
                            text = commentManager.donateMessagesTurkish[Random.Range(0, commentManager.donateMessagesTurkish.Count)];

                        }



                        DonateManager.Instance.GenerateDonate(false, nick, text, donateValue);
                    }


                }
            }

        }
    }







    /// <summary>
    /// Mirrors DonateRoutine but has no isDonateCome gate, passes true with an amount of 0, and
    /// draws its message from the same donation message lists.
    /// </summary>
    IEnumerator SubRoutine(int subLoop = 0)
    {
        yield return new WaitForSeconds(1);
        if (liveViewerCount > 2)
        {

            if (subLoop == 0)
            {
                string nick = ChatManager.Instance.allNicknames[Random.Range(0, ChatManager.Instance.allNicknames.Length)];

                string text = string.Empty;

                if (PlayerPrefs.GetString("language") == "english")
                {
                    text = commentManager.donateMessagesEnglish[Random.Range(0, commentManager.donateMessagesEnglish.Count)];
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    text = commentManager.donateMessagesChinese[Random.Range(0, commentManager.donateMessagesChinese.Count)];

                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    text = commentManager.donateMessagesFrench[Random.Range(0, commentManager.donateMessagesFrench.Count)];

                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    text = commentManager.donateMessagesGerman[Random.Range(0, commentManager.donateMessagesGerman.Count)];

                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    text = commentManager.donateMessagesSpanish[Random.Range(0, commentManager.donateMessagesSpanish.Count)];

                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    text = commentManager.donateMessagesPortuguese[Random.Range(0, commentManager.donateMessagesPortuguese.Count)];

                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    text = commentManager.donateMessagesJapanese[Random.Range(0, commentManager.donateMessagesJapanese.Count)];

                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    text = commentManager.donateMessagesPolish[Random.Range(0, commentManager.donateMessagesPolish.Count)];

                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    text = commentManager.donateMessagesRussian[Random.Range(0, commentManager.donateMessagesRussian.Count)];

                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    text = commentManager.donateMessagesTurkish[Random.Range(0, commentManager.donateMessagesTurkish.Count)];

                }

                // true marks a subscription, with an amount of 0.
                DonateManager.Instance.GenerateDonate(true, nick, text, 0);
            }
            else
            {




                for (int i = 0; i < subLoop; i++)
                {


                    // Same 3 to 6 second spacing as donations, with the audience checked only once
                    // before the loop.
                    yield return new WaitForSeconds(Random.Range(3, 7));


                    string nick = ChatManager.Instance.allNicknames[Random.Range(0, ChatManager.Instance.allNicknames.Length)];


                    string text = string.Empty;
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        text = commentManager.donateMessagesEnglish[Random.Range(0, commentManager.donateMessagesEnglish.Count)];
                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        text = commentManager.donateMessagesChinese[Random.Range(0, commentManager.donateMessagesChinese.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "french")
                    {
                        text = commentManager.donateMessagesFrench[Random.Range(0, commentManager.donateMessagesFrench.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        text = commentManager.donateMessagesGerman[Random.Range(0, commentManager.donateMessagesGerman.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        text = commentManager.donateMessagesSpanish[Random.Range(0, commentManager.donateMessagesSpanish.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        text = commentManager.donateMessagesPortuguese[Random.Range(0, commentManager.donateMessagesPortuguese.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        text = commentManager.donateMessagesJapanese[Random.Range(0, commentManager.donateMessagesJapanese.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        text = commentManager.donateMessagesPolish[Random.Range(0, commentManager.donateMessagesPolish.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        text = commentManager.donateMessagesRussian[Random.Range(0, commentManager.donateMessagesRussian.Count)];

                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        text = commentManager.donateMessagesTurkish[Random.Range(0, commentManager.donateMessagesTurkish.Count)];

                    }




                    DonateManager.Instance.GenerateDonate(true, nick, text, 0);



                }

            }

        }
    }

    /// <summary>
    /// Day-end step: when no stream reached an hour today, followers and subscribers each lose an
    /// amount from their own band; otherwise only the flag is cleared so the next day starts
    /// unmarked. Calling it twice in one day decays on the second call even after a stream.
    /// </summary>
    public void CheckSleep()
    {
        if (!startStreamtoday)
        {
            // Bands are tested in ascending order: 150 followers skips the under-150 band and
            // loses 25 to 49, and the top band covers everything above 7000 with 200 to 499.
            if (BlenderShowAds.Instance.totalFollowers < 10)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(1, 5);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 20)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(1, 10);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 40)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(5, 15);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 60)
            {
                // Losses do not grow steadily across bands: 40 to 59 followers lose 15 to 24,
                // while 60 to 99 lose 10 to 29.
                BlenderShowAds.Instance.totalFollowers -= Random.Range(15, 25);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 100)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(10, 30);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 150)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(20, 40);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 200)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(25, 50);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 300)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(30, 50);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 400)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(30, 70);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 600)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(30, 100);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 800)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(50, 120);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 1000)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(70, 150);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 1500)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(70, 200);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 2000)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(70, 250);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 2500)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(90, 300);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 3200)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(100, 400);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 4000)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(120, 500);
            }
            else if (BlenderShowAds.Instance.totalFollowers < 5000)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(120, 500);
            }
            else if (BlenderShowAds.Instance.totalFollowers <= 7000)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(150, 500);
            }
            else if (BlenderShowAds.Instance.totalFollowers > 7000)
            {
                BlenderShowAds.Instance.totalFollowers -= Random.Range(200, 500);
            }





            // Subscribers use the same bands and amounts as followers, applied to their own total.
            if (BlenderShowAds.Instance.totalSubs < 10)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(1, 5);
            }
            else if (BlenderShowAds.Instance.totalSubs < 20)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(1, 10);
            }
            else if (BlenderShowAds.Instance.totalSubs < 40)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(5, 15);
            }
            else if (BlenderShowAds.Instance.totalSubs < 60)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(15, 25);
            }
            else if (BlenderShowAds.Instance.totalSubs < 100)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(10, 30);
            }
            else if (BlenderShowAds.Instance.totalSubs < 150)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(20, 40);
            }
            else if (BlenderShowAds.Instance.totalSubs < 200)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(25, 50);
            }
            else if (BlenderShowAds.Instance.totalSubs < 300)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(30, 50);
            }
            else if (BlenderShowAds.Instance.totalSubs < 400)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(30, 70);
            }
            else if (BlenderShowAds.Instance.totalSubs < 600)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(30, 100);
            }
            else if (BlenderShowAds.Instance.totalSubs < 800)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(50, 120);
            }
            else if (BlenderShowAds.Instance.totalSubs < 1000)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(70, 150);
            }
            else if (BlenderShowAds.Instance.totalSubs < 1500)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(70, 200);
            }
            else if (BlenderShowAds.Instance.totalSubs < 2000)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(70, 250);
            }
            else if (BlenderShowAds.Instance.totalSubs < 2500)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(90, 300);
            }
            else if (BlenderShowAds.Instance.totalSubs < 3200)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(100, 400);
            }
            else if (BlenderShowAds.Instance.totalSubs < 4000)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(120, 500);
            }
            else if (BlenderShowAds.Instance.totalSubs < 5000)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(120, 500);
            }
            else if (BlenderShowAds.Instance.totalSubs <= 7000)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(150, 500);
            }
            else if (BlenderShowAds.Instance.totalSubs > 7000)
            {
                BlenderShowAds.Instance.totalSubs -= Random.Range(200, 500);
            }






            // Flooring comes after both subtractions, so small totals can go negative and are
            // pulled back: 3 subscribers minus a draw of 4 ends at 0. targetFollowers is not
            // changed here.
            if (BlenderShowAds.Instance.totalSubs < 0)
            {
                BlenderShowAds.Instance.totalSubs = 0;
            }
            if (BlenderShowAds.Instance.totalFollowers < 0)
            {
                BlenderShowAds.Instance.totalFollowers = 0;
            }
        }
        else
        {
            startStreamtoday = false;
        }

    }

    /// <summary>
    /// Next interval in whole seconds from 10 to 29; Update calls this right after each roll.
    /// </summary>
    public void SetSubTarget()
    {
        subTarget = Random.Range(10, 30);
    }

}
