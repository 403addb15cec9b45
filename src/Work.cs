/*
 * Represents one job offer. GetToWork hands it to JobKing when job changes are allowed and
 * otherwise shows a warning in the saved language. RandomStatsForJobs rolls pay, start hour,
 * length and energy cost and writes them to the offer's texts.
 */
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.UI;

public class Work : MonoBehaviour
{
    public JobKing jobKing;

    public Text jobNameTxt;
    public Text moneyTxt;
    public Text hourstxt;
    public Text energyTxt;

    public int jobmoney;
    public int jobStartTime;
    public int jobEnergy;
    public int jobStopTime;
    public int jobID;
    public int jobMaxTime;

    public void GetToWork()
    {
        // Only exact language values show the warning; any other language value shows nothing.
        if (jobKing.jobChange)
        {
            jobKing.GetAJob(this);
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You can't change your job right now.", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("您现在无法更改工作。", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Vous ne pouvez pas changer de travail pour le moment.", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie können Ihren Job jetzt nicht ändern.", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No puedes cambiar de trabajo ahora mismo.", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você não pode mudar de emprego agora.", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("現在、仕事を変更することはできません。", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie możesz teraz zmienić pracy.", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Вы не можете сменить работу прямо сейчас.", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Şu anda işini değiştiremezsin.", 1.5f);
            }
        }
    }

    /// <summary>
    /// The NaughtyAttributes Button attribute exposes this method as an inspector button.
    /// </summary>
    [Button("Random Stats")]
    public void RandomStatsForJobs()
    {
        // Integer Random.Range excludes its upper bound, so money is 30 to 49, start hour 12 to
        // 18, energy 4 to 9 and length 2 to 4 hours.
        jobmoney = Random.Range(30, 50);
        jobStartTime = Random.Range(12, 19);
        jobEnergy = Random.Range(4, 10);

        moneyTxt.text = "$" + jobmoney;

        jobStopTime = Random.Range(2, 5);
        jobMaxTime = jobStartTime + jobStopTime;

        hourstxt.text = jobStartTime + "-" + jobMaxTime;

        // jobHours always equals jobStopTime. For a start of 14, length 3 and energy 6, the texts
        // read "14-17" and "-18".
        int jobHours = jobMaxTime - jobStartTime;
        energyTxt.text = "-" + (jobEnergy * jobHours);

    }
}
