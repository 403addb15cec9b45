/*
 * Keeps a toggle flag that, each frame, swaps the on/off indicator objects and enables Outline
 * components on the five enemies of the side opposite csPlayer. Each Start and each button press
 * add to the saved totalviruscount. CloseWallHack switches it off and clears every outline at
 * once.
 */
using UnityEngine;
using TMPro;

public class WallHack : MonoBehaviour
{
    public bool walHackOn;

    public GameObject walHackOnlineObj;
    public GameObject walHackOfflineOBj;

    public Outline tEnemy1;
    public Outline tEnemy2;
    public Outline tEnemy3;
    public Outline tEnemy4;
    public Outline tEnemy5;
    public Outline ctEnemy1;
    public Outline ctEnemy2;
    public Outline ctEnemy3;
    public Outline ctEnemy4;
    public Outline ctEnemy5;

    public CsPlayerMovement csPlayer;

    private void Start()
    {
        // Adds 250 to the saved totalviruscount every time this component starts, whether or not
        // the toggle is used.
        PlayerPrefs.SetInt("totalviruscount", PlayerPrefs.GetInt("totalviruscount") + 250);
    }

    private void Update()
    {
        // The indicator objects follow the flag every frame, so setting walHackOn from elsewhere
        // updates them too.
        if (walHackOn)
        {
            walHackOfflineOBj.SetActive(false);
            walHackOnlineObj.SetActive(true);
        }
        else
        {
            walHackOfflineOBj.SetActive(true);
            walHackOnlineObj.SetActive(false);
        }

        // Outlines are rewritten every frame from the flag and csPlayer.isT. A T player sees the
        // five ct outlines, any other player sees the five t outlines, and when the flag is off
        // all ten are disabled.
        if (walHackOn)
        {
            if (csPlayer.isT)
            {
                ctEnemy1.enabled = true;
                ctEnemy2.enabled = true;
                ctEnemy3.enabled = true;
                ctEnemy4.enabled = true;
                ctEnemy5.enabled = true;
                tEnemy1.enabled = false;
                tEnemy2.enabled = false;
                tEnemy3.enabled = false;
                tEnemy4.enabled = false;
                tEnemy5.enabled = false;
            }
            else
            {
                ctEnemy1.enabled = false;
                ctEnemy2.enabled = false;
                ctEnemy3.enabled = false;
                ctEnemy4.enabled = false;
                ctEnemy5.enabled = false;
                tEnemy1.enabled = true;
                tEnemy2.enabled = true;
                tEnemy3.enabled = true;
                tEnemy4.enabled = true;
                tEnemy5.enabled = true;
            }
        }
        else
        {
            ctEnemy1.enabled = false;
            ctEnemy2.enabled = false;
            ctEnemy3.enabled = false;
            ctEnemy4.enabled = false;
            ctEnemy5.enabled = false;
            tEnemy1.enabled = false;
            tEnemy2.enabled = false;
            tEnemy3.enabled = false;
            tEnemy4.enabled = false;
            tEnemy5.enabled = false;
        }

    }

    public void CloseWallHack()
    {
        // The flag is cleared first, so only the final branch below runs. It turns all ten
        // outlines off now instead of on the next Update.
        walHackOn = false;
        
        if (walHackOn)
        {
            if (csPlayer.isT)
            {
                ctEnemy1.enabled = true;
                ctEnemy2.enabled = true;
                ctEnemy3.enabled = true;
                ctEnemy4.enabled = true;
                ctEnemy5.enabled = true;
                tEnemy1.enabled = false;
                tEnemy2.enabled = false;
                tEnemy3.enabled = false;
                tEnemy4.enabled = false;
                tEnemy5.enabled = false;
            }
            else
            {
                ctEnemy1.enabled = false;
                ctEnemy2.enabled = false;
                ctEnemy3.enabled = false;
                ctEnemy4.enabled = false;
                ctEnemy5.enabled = false;
                tEnemy1.enabled = true;
                tEnemy2.enabled = true;
                tEnemy3.enabled = true;
                tEnemy4.enabled = true;
                tEnemy5.enabled = true;
            }
        }
        else
        {
            ctEnemy1.enabled = false;
            ctEnemy2.enabled = false;
            ctEnemy3.enabled = false;
            ctEnemy4.enabled = false;
            ctEnemy5.enabled = false;
            tEnemy1.enabled = false;
            tEnemy2.enabled = false;
            tEnemy3.enabled = false;
            tEnemy4.enabled = false;
            tEnemy5.enabled = false;
        }
    }

    public void WallHackButton()
    {
        // Each press adds 20 to totalviruscount, whether it turns the flag on or off.
        walHackOn = !walHackOn;
        PlayerPrefs.SetInt("totalviruscount", PlayerPrefs.GetInt("totalviruscount") + 20);
    }
}
