/*
 * Holds the player ray's timed routines: restoring a placed object's saved materials, plus the
 * shower, toilet and work actions. Each action freezes the player, fades the screen through the
 * sleep manager's fader and plays sounds. It then changes PlayerStats or saved money, unfreezes
 * the player and reports the changes through InfoManager. The stat results rely on
 * PlayerStats.Update to clamp them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NaughtyAttributes;

public partial class PlayerRay : MonoBehaviour
{
    private string targetClampedName = string.Empty;
    public float itemSpawnOffSet = 1f;
    /// <summary>
    /// Renderers are matched to savedMaterials by index, so their order and count must match how
    /// the materials were saved; more renderers than saved entries throws. The entries are then
    /// nulled, but the array keeps its length.
    /// </summary>
    public void MakeMeshNormalMaterial()
    {
        Renderer[] renderers = buildableItem.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            if (renderers[i] != null)
            {
                renderers[i].material = savedMaterials[i];
            }
        }
        for (int i = 0; i < savedMaterials.Length; i++)
        {
            savedMaterials[i] = null;
        }
    }
    private IEnumerator Shower(Item showerItem)
    {
        playerController.freezed = true;
        SleepManager.Instance.faderAnim.SetBool("on", true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.Instance.PlaySound(AudioManager.Instance.shower, 0.35f);
        yield return new WaitForSeconds(1.5f);
        // itemValue picks the gain: 3 or less gives 50 to 59, 4 gives 50 to 79, 5 gives 80 to 99
        // and above 5 gives 100, since integer Random.Range excludes the top.
        int hygeneAdd = 50;
        if (showerItem.itemValue <= 3)
        {
            hygeneAdd = Random.Range(50, 60);
        }
        else if (showerItem.itemValue == 4)
        {
            hygeneAdd = Random.Range(50, 80);
        }
        else if (showerItem.itemValue == 5)
        {
            hygeneAdd = Random.Range(80, 100);
        }
        else
        {
            hygeneAdd = 100;
        }
        // Hygiene can go above 100 here; PlayerStats clamps it on its next Update.
        PlayerStats.Instance.hygiene = PlayerStats.Instance.hygiene + hygeneAdd;
        PlayerStats.Instance.energy = PlayerStats.Instance.energy - 5;
        SleepManager.Instance.faderAnim.SetBool("on", false);
        playerController.freezed = false;
        InfoManager.Instance.SetInfo("hygiane", hygeneAdd);
        InfoManager.Instance.SetInfo("energy", -5);
    }
    private IEnumerator Toilet()
    {
        playerController.freezed = true;
        SleepManager.Instance.faderAnim.SetBool("on", true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.Instance.PlaySound(AudioManager.Instance.pee, 1);
        yield return new WaitForSeconds(1.5f);
        // Toilet drops by 30 to 99 and hygiene by 5 to 14.
        int toilet = Random.Range(30, 100);
        int hygiene = Random.Range(5, 15);
        PlayerStats.Instance.toilet = PlayerStats.Instance.toilet - toilet;
        PlayerStats.Instance.hygiene = PlayerStats.Instance.hygiene - hygiene;
        SleepManager.Instance.faderAnim.SetBool("on", false);
        playerController.freezed = false;
        InfoManager.Instance.SetInfo("toilet", -toilet);
        InfoManager.Instance.SetInfo("hygiane", -hygiene);
    }
    private IEnumerator JobIsStart(bool energyisrequired = true)
    {
        // When the flag is false, pay is halved and a localized notice is shown, chosen by the
        // saved language; an unknown language shows none.
        if (!energyisrequired)
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                CharacterInfo.Instance.Generate("I'll get paid less because my energy is low");
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                CharacterInfo.Instance.Generate("我会因为我的精力不足而获得较少的报酬");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                CharacterInfo.Instance.Generate("Je serai moins payé parce que mon énergie est faible");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                CharacterInfo.Instance.Generate("Ich werde weniger bezahlt, weil meine Energie niedrig ist");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                CharacterInfo.Instance.Generate("Me pagarán menos porque tengo poca energía");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                CharacterInfo.Instance.Generate("Vou receber menos porque minha energia está baixa");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                CharacterInfo.Instance.Generate("エネルギーが少ないので給料が少なくなる");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                CharacterInfo.Instance.Generate("Będę zarabiać mniej, ponieważ moja energia jest niska");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                CharacterInfo.Instance.Generate("Мне платят меньше, потому что у меня мало энергии");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                CharacterInfo.Instance.Generate("Daha az para alacağım çünkü enerjim düşük");
            }
        }
        playerController.freezed = true;
        SleepManager.Instance.faderAnim.SetBool("on", true);
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonPress, 1);
        yield return new WaitForSeconds(0.5f);
        AudioManager.Instance.PlaySound(AudioManager.Instance.crowdSfx, 0.1f);
        // Hours worked are jobMaxTime minus workingHoursStart, and the clock jumps by that amount
        // while the screen is faded, before pay is added.
        int workingHour = jobKing.jobMaxTime - jobKing.workingHoursStart;
        TimeManager.Instance.time = TimeManager.Instance.time + workingHour;
        yield return new WaitForSeconds(2.5f);
        // Pay is hourlyWage times hours, halved when the flag is false; for example, wage 10 from
        // 9 to 17 is 8 hours, giving 80 or 40.
        if (!energyisrequired)
        {
            PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + (jobKing.hourlyWage * workingHour) * 0.5f);
        }
        else
        {
            PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + (jobKing.hourlyWage * workingHour));
        }

        // Energy drops by energySpent for each hour whether or not pay was halved; for example, 5
        // per hour over 8 hours costs 40.
        PlayerStats.Instance.energy -= jobKing.energySpent * workingHour;
        SleepManager.Instance.faderAnim.SetBool("on", false);
        playerController.freezed = false;
        if (!energyisrequired)
        {
            InfoManager.Instance.SetInfo("money", ((jobKing.hourlyWage * workingHour) * 0.5f));
        }
        else
        {
            InfoManager.Instance.SetInfo("money", (jobKing.hourlyWage * workingHour));
        }
        InfoManager.Instance.SetInfo("energy", (jobKing.energySpent * workingHour) * -1);
    }
}
