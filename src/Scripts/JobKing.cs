/*
 * Keeps the player's current job, shows it in four Text labels and an image, and stores it in
 * PlayerPrefs. GetAJob copies a chosen Work offer into the fields and labels. SaveJob and LoadJob
 * write and read the same six keys, and a wage of 1 or more counts as being employed.
 * CheckJobTimer sends one phone reminder, in the saved language, when the game time is close to
 * the start hour. JobkingSleepMethod rerolls every Work offer and clears the reminder flag so that
 * a later check can send again.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobKing : MonoBehaviour
{

    public Text currentJobTxt;
    public Text hourlyWageTxt;
    public Text workingHoursTxt;
    public Text energySpentTxt;

    /// <summary>
    /// Also serves as the employment test: CheckJobTimer and LoadJob treat any value of 1 or more
    /// as having a job, and 0 as unemployed.
    /// </summary>
    public int hourlyWage;
    public int workingHoursStart;
    public int energySpent;
    public int jobMaxTime;
    public string currentjobName;
    public int jobID;
    /// <summary>
    /// Indexed by jobID, so it needs an entry for every id an offer can carry; Start and the
    /// unemployed branch of LoadJob use index 0.
    /// </summary>
    public Sprite[] jobSprites;
    public Image jobSpriteImage;

   
    public Work[] works;
    /// <summary>
    /// Set once a reminder has gone out so repeated CheckJobTimer calls inside the window stay
    /// silent; only JobkingSleepMethod clears it.
    /// </summary>
    public bool messagesSended;

    /// <summary>
    /// Start shows the unemployed labels and picture without reading the saved job; only LoadJob
    /// puts saved values back on screen.
    /// </summary>
    void Start()
    {
        currentJobTxt.text = "Unemployed";
        hourlyWageTxt.text = "$0";
        workingHoursTxt.text = "0-0";
        energySpentTxt.text = "-0";
        jobSpriteImage.sprite = jobSprites[0];
        // Gives every Work offer fresh stats before the list is first seen, and clears the
        // reminder flag.
        JobkingSleepMethod();
    }
    /// <summary>
    /// GetAJob sets this to false when a job is taken.
    /// </summary>
    public bool jobChange = true;
    /// <summary>
    /// The window is symmetric around the start hour. With a start hour of 9, a time of 6 gives 3
    /// &lt; 3.1 and sends, a time of 5 gives 4 and does not, and a time of 12 also gives 3 and
    /// sends.
    /// </summary>
    public void CheckJobTimer()
    {
        if (hourlyWage >= 1)
        {
            if (Mathf.Abs(workingHoursStart - TimeManager.Instance.time) < 3.1f)
            {
                if (!messagesSended)
                {
                    // The flag is set before the language check, so a "language" value that
                    // matches no branch uses up the reminder without sending a message.
                    messagesSended = true;

                    // Every branch sends the same content in its own language, with the job name
                    // and the start hour written as "hour:00".
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "Your " + currentjobName + " job will start at " + workingHoursStart + ":00. Please be " +
                                    "at work in time. Your employer can rate your work.");
                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "您的" + currentjobName + "作业将从"+workingHoursStart+"：00开始。 请及时上班。 " +
                                "您的雇主可以评价您的工作。"); 

                    }
                    else if (PlayerPrefs.GetString("language") == "french")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "Votre travail " + currentjobName + " commencera à "+workingHoursStart+": 00 . Veuillez être " +
                                "au travail à temps. Votre employeur peut évaluer votre travail.");
                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "Ihr Job " + currentjobName + " beginnt bei "+workingHoursStart+": 00 . Bitte seien Sie " +
                                "rechtzeitig bei der Arbeit. Ihr Arbeitgeber kann Ihre Arbeit bewerten.");
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "Su trabajo " + currentjobName + " comenzará en "+workingHoursStart+": 00 . Llegue al trabajo " +
                                "a tiempo. Su empleador puede calificar su trabajo.");
                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "Seu trabalho " + currentjobName + " começará em "+workingHoursStart+": 00 . Por favor, esteja no " +
                                "trabalho a tempo. Seu empregador pode avaliar seu trabalho.");
                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "あなたの " + currentjobName + "ジョブは "+workingHoursStart+"：00 から始まります。 間に合ってください。 あなたの雇用主はあなたの仕事を評価することができます。");
                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "Twoje zadanie „" + currentjobName + "” rozpocznie się o godzinie " + workingHoursStart + ":00. " +
                                "Proszę, przyjdź na czas do pracy. Twój pracodawca może ocenić Twoją pracę.");
                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", "Ваша работа «" + currentjobName + "» начнется в " + workingHoursStart + ":00. Пожалуйста, " +
                                "приходите на работу вовремя. Ваш работодатель может оценить вашу работу.");
                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        PhoneManager.Instance.GeneratePhoneMessage("JobKing Inc.", currentjobName+" işiniz "+workingHoursStart+": 00  da başlayacak. Lütfen zamanında işte olun. İşvereniniz işinizi değerlendirebilir.");

                    }
                }
            }
        }
    }
    /// <summary>
    /// Must run between days: RandomStatsForJobs rerolls each offer in works, and resetting
    /// messagesSended lets the next day's reminder fire.
    /// </summary>
    public void JobkingSleepMethod()
    {
       
        for(int i =0;i<works.Length;i++)
        {
                works[i].RandomStatsForJobs();
            
        }
        messagesSended = false;
    }
    /// <summary>
    /// Copies the offer into this class's fields. The job name comes from the offer's label text,
    /// not from a data field. The hours label joins the start and end hours, so 9 and 17 show as
    /// "9-17".
    /// </summary>
    public void GetAJob(Work _work)
    {

        hourlyWage = _work.jobmoney;
        workingHoursStart = _work.jobStartTime;
        energySpent = _work.jobEnergy;
        currentjobName = _work.jobNameTxt.text;
 
        jobChange = false;
        jobID = _work.jobID;
        jobMaxTime = _work.jobMaxTime;
        currentJobTxt.text = currentjobName;
        hourlyWageTxt.text = "$"+hourlyWage;
        workingHoursTxt.text = workingHoursStart + "-" + jobMaxTime;
        energySpentTxt.text = "-" + energySpent;
        // The offer's jobID must be a valid index into jobSprites.
        jobSpriteImage.sprite = jobSprites[jobID];
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }
    /// <summary>
    /// Saves only when the wage is above 1, so a wage of 0 or exactly 1 leaves the previous save as
    /// it was; the keys must match the ones LoadJob reads.
    /// </summary>
    public void SaveJob()
    {
        if (hourlyWage > 1)
        {

            PlayerPrefs.SetInt("hourlywage", hourlyWage);
            PlayerPrefs.SetInt("workinghoursstart", workingHoursStart);
            PlayerPrefs.SetInt("workinghoursstop", jobMaxTime);
            PlayerPrefs.SetInt("energyspent", energySpent);
            PlayerPrefs.SetString("currentjobname", currentjobName);
            PlayerPrefs.SetInt("jobkingid", jobID);
        }
    }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a first run with no saved job goes to the
    /// unemployed branch.
    /// </summary>
    public void LoadJob()
    {
       
   
        // The wage doubles as the check for whether a saved job exists.
        if (PlayerPrefs.GetInt("hourlywage") >= 1)
        {

            hourlyWage = PlayerPrefs.GetInt("hourlywage");
            workingHoursStart = PlayerPrefs.GetInt("workinghoursstart");
            jobMaxTime = PlayerPrefs.GetInt("workinghoursstop");
            energySpent = PlayerPrefs.GetInt("energyspent");
            currentjobName = PlayerPrefs.GetString("currentjobname");
            jobID = PlayerPrefs.GetInt("jobkingid");
            currentJobTxt.text = currentjobName;
            hourlyWageTxt.text = "$" + hourlyWage;
            workingHoursTxt.text = workingHoursStart + "-" + jobMaxTime;
            energySpentTxt.text = "-" + energySpent;
            jobSpriteImage.sprite = jobSprites[jobID];
        }
        else
        {
            currentJobTxt.text = "Unemployed";
            hourlyWageTxt.text = "$0";
            workingHoursTxt.text = "0-0";
            energySpentTxt.text = "-0";
            jobID = 0;
            jobSpriteImage.sprite = jobSprites[0];
        }
    }



}
