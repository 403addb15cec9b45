/*
 * Runs a case-opening minigame. The player pays from a balance stored in PlayerPrefs under
 * "cardmoney", a strip of item slots is filled from one of four price tiers, and the strip slides
 * to a stop before the won item's price is credited back. The four Select methods and OpenAgain
 * check the balance and the player's gambling motivation, charge the price, record the tier in
 * four flags, and call StartSkin. StartSkin resets the strip through ResetSkin, deals random
 * knives into every slot and raises startskinsBool. FixedUpdate then moves mainBox with a speed
 * that shrinks as timer counts down from 10; when timer reaches zero it clears the flag and calls
 * WinSkins once, which reads the result from skinDetector. The tier flags stay set after a spin,
 * which is what lets OpenAgain repeat the last tier.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.Audio;
using NaughtyAttributes;


/// <summary>
/// Drives the selection, spin and win panels, the strip motion and the payout. Every serialized
/// reference below is dereferenced with no null check, so each must be assigned in the inspector.
/// </summary>
public class SkinCase : MonoBehaviour
{
    /// <summary>
    /// Item pool for the 20-cost case. StartSkin picks from it uniformly and with replacement, so
    /// one knife can fill several slots. An empty array makes the index throw when this tier is
    /// spun, because Random.Range(0, 0) returns 0.
    /// </summary>
    public Knife[] lowCase;
    /// <summary>
    /// Item pool for the 50-cost case, picked from the same way as lowCase.
    /// </summary>
    public Knife[] normCase;
    /// <summary>
    /// Item pool for the 200-cost case, picked from the same way as lowCase.
    /// </summary>
    public Knife[] highCase;
    /// <summary>
    /// Item pool for the 400-cost case, picked from the same way as lowCase.
    /// </summary>
    public Knife[] rareCase;
    /// <summary>
    /// The slots that StartSkin refills at the start of every spin, each through its own
    /// Skins.SetSkin call with an independent random pick.
    /// </summary>
    public Skins[] skinBoxs;

    /// <summary>
    /// Tier flags. Each Select method sets exactly one of them true and the other three false.
    /// StartSkin reads them to choose the pool, and OpenAgain reads them to repeat the purchase, so
    /// they are never cleared after a spin. If several were true (they are public), StartSkin would
    /// fill the slots once per true tier, and the last tier checked would decide the final
    /// contents.
    /// </summary>
    public bool lowBool;
    public bool normBool;
    public bool highBool;
    public bool rareBool;

    /// <summary>
    /// True only while the strip is moving. It is raised at the end of StartSkin and cleared by
    /// ResetSkin and by FixedUpdate when the timer runs out. That clearing is what limits WinSkins
    /// to one call per spin.
    /// </summary>
    bool startskinsBool;

    /// <summary>
    /// Multiplier for strip movement, applied together with the remaining timer. ResetSkin sets it
    /// to 650, then StartSkin adds a random 1 to 49, so a spin runs at 651 to 699.
    /// </summary>
    public float speed;
    /// <summary>
    /// The Transform that FixedUpdate shifts toward negative local x during a spin. Its y and z are
    /// never changed.
    /// </summary>
    public Transform mainBox;
    /// <summary>
    /// Rest position for the strip. Only its localPosition is read, and ResetSkin copies it into
    /// mainBox.
    /// </summary>
    public Transform mainBoxSavePos;
    /// <summary>
    /// Panel for picking a case. It is hidden by StartSkin and shown again by BackCases.
    /// </summary>
    public GameObject selectCasesPanel;
    /// <summary>
    /// Panel holding the moving strip. It is shown by StartSkin and hidden by BackCases.
    /// </summary>
    public GameObject casespinPanel;
    /// <summary>
    /// Result panel. WinSkins shows it, and BackCases or a successful OpenAgain hides it.
    /// </summary>
    public GameObject winPanel;
    /// <summary>
    /// Supplies the spin result: WinSkins reads its winSkin field for the icon, name and price.
    /// </summary>
    public SkinsDetector skinDetector;
    public Text winSkinName;
    public Text winSkinPrice;
    /// <summary>
    /// Shows the stored balance, refreshed every physics step with one decimal place.
    /// </summary>
    public Text cardmoneyTxt;
    public Image winSkinImage;
    /// <summary>
    /// Seconds of spin remaining. FixedUpdate counts it down from 10 and also uses it as the speed
    /// factor, so the strip slows linearly to a stop.
    /// </summary>
    public float timer = 10;

    /// <summary>
    /// Plays winCasesfx at a quarter of full volume when a spin ends.
    /// </summary>
    public AudioSource mySource;

    public AudioClip winCasesfx;
    public AudioClip casesfx;


    

    /// <summary>
    /// Displays playerStats.gamblingMotivation every physics step. OnEnable sets its maximum from
    /// the gambling level.
    /// </summary>
    public Slider gamblingMotivationSlider;

    /// <summary>
    /// Shared player state. gamblingLevel sets the slider range, and gamblingMotivation gates every
    /// purchase and loses 10 for each spin started.
    /// </summary>
    public PlayerStats playerStats;
    /// <summary>
    /// On every enable, maps gambling levels 1 to 8 to slider maxima of 100, 120, 130, 150, 170,
    /// 200, 250 and 300. Any other level leaves whatever maximum was set before. The checks are
    /// separate ifs, but the levels are distinct, so at most one matches.
    /// </summary>
    void OnEnable()
    {
        if(playerStats.gamblingLevel == 1)
        {
            gamblingMotivationSlider.maxValue = 100;
        }
        if(playerStats.gamblingLevel == 2)
        {
            gamblingMotivationSlider.maxValue = 120;
        }
        if(playerStats.gamblingLevel == 3)
        {
            gamblingMotivationSlider.maxValue = 130;
        }
        if(playerStats.gamblingLevel == 4)
        {
            gamblingMotivationSlider.maxValue = 150;
        }
        if(playerStats.gamblingLevel == 5)
        {
            gamblingMotivationSlider.maxValue = 170;
        }
        if(playerStats.gamblingLevel == 6)
        {
            gamblingMotivationSlider.maxValue = 200;
        }
        if(playerStats.gamblingLevel == 7)
        {
            gamblingMotivationSlider.maxValue = 250;
        }
        if(playerStats.gamblingLevel == 8)
        {
            gamblingMotivationSlider.maxValue = 300;
        }
    }
    /// <summary>
    /// Buys a 20-cost case. The balance is checked first and motivation second. A short balance
    /// shows the credit warning for 2 seconds even when motivation is also low. Low motivation
    /// shows the other warning for 1.5 seconds and charges nothing. Warning text comes from the
    /// "language" PlayerPrefs string; if it matches none of the ten listed values, the refusal
    /// shows nothing.
    /// </summary>
    public void SelectLowCase()
    {
        // PlayerPrefs.GetFloat returns 0 for a missing key, so a balance that was never saved
        // fails every price check. The comparison is inclusive: a balance of exactly 20 passes and
        // leaves 0.
        if (PlayerPrefs.GetFloat("cardmoney") >= 20)
        {
            // The threshold equals the 10 that StartSkin subtracts, so a purchase made through
            // this path never takes motivation below zero when it starts at zero or above.
            if (playerStats.gamblingMotivation >= 10)
            {
                // Reads the balance again and writes the reduced value under the same key that
                // FixedUpdate displays and WinSkins credits. For example, 35.5 becomes 15.5.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 20);
                // The flags must be set before StartSkin runs, because StartSkin picks the pool
                // from them.
                lowBool = true;
            normBool = false;
            highBool = false;
            rareBool = false;
            // StartSkin takes the 10 motivation, fills the slots and starts the motion.
            StartSkin();
            }
            else
            {
                 // Picks the refusal text by comparing the stored language; the first match ends
                 // the chain.
                 if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
                }
                 else if(PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
                }
            
            }
            

        }
       

        else
        {


            // The same language chain for the balance warning, which stays visible for 2 seconds
            // instead of 1.5.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
            }
        }

    }
    /// <summary>
    /// Works like SelectLowCase, with a price of 50 and normCase as the pool.
    /// </summary>
    public void SelectNormalCase()
    {
        // Inclusive check: a balance of 49.9 is refused and 50 is accepted.
        if (PlayerPrefs.GetFloat("cardmoney") >= 50)
        {
                           // The same motivation gate as the other tiers. The price is only taken
                           // after this passes.
                           if (playerStats.gamblingMotivation >= 10)
            {
                // For example, a balance of 73.5 becomes 23.5.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 50);

            // Clears the other tiers so that StartSkin and OpenAgain see only the 50-cost pool.
            lowBool = false;
            normBool = true;
            highBool = false;
            rareBool = false;
            StartSkin();
            }
            else
            {
                 // Refusal for low motivation: the balance and the flags are left as they were.
                 if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
                }
                 else if(PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
                }
            }
           

        }
        else
        {


            // Balance refusal; the tier flags from any earlier purchase stay unchanged.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
            }
        }

    }
     /// <summary>
     /// Works like SelectLowCase, with a price of 200 and highCase as the pool.
     /// </summary>
     public void SelectHighCase()
    {
        // A balance of exactly 200 passes and ends at 0 after the charge.
        if (PlayerPrefs.GetFloat("cardmoney") >= 200)
        {
            if (playerStats.gamblingMotivation >= 10)
            {
                // Charges 200 before the flags change and the spin starts.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 200);
                
                // Only highBool stays true, so StartSkin fills every slot from highCase.
                lowBool = false;
            normBool = false;
            highBool = true;
            rareBool = false;
            StartSkin();
            }
            else
            {
                 // Low-motivation refusal; nothing is charged.
                 if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
                }
                 else if(PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
                }
            }
           

        }
        else
        {


            // Balance refusal for the 200-cost case.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
            }
        }

    }
    /// <summary>
    /// Works like SelectLowCase, with a price of 400 and rareCase as the pool.
    /// </summary>
    public void SelectRareCase()
    {
        // Inclusive 400 threshold.
        if (PlayerPrefs.GetFloat("cardmoney") >= 400)
        {

            // Checked only after the balance passes, so a player short of both sees the balance
            // warning.
            if (playerStats.gamblingMotivation >= 10)
            {
                // Charges 400.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 400);

            // Only rareBool stays true for StartSkin and any later OpenAgain.
            lowBool = false;
            normBool = false;
            highBool = false;
            rareBool = true;
                // Starts the spin after the charge and flags are in place.
                StartSkin();
            }
            else
            {
                 // Low-motivation refusal for the 400-cost case.
                 if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
                }
                 else if(PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
                }
            }
            
        }
        else
        {


            // Balance refusal for the 400-cost case.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
            }
        }

    }







    /// <summary>
    /// Starts a spin for whichever tier flags are set. NaughtyAttributes also exposes it as an
    /// inspector button. Called that way, it skips the balance and motivation checks but still
    /// subtracts 10 motivation.
    /// </summary>
    [Button("Start Skin") ]
    public void StartSkin()
    {
        // Subtracted here rather than in the callers, so each spin costs exactly 10 whether it
        // came from a Select method, OpenAgain or the button.
        playerStats.gamblingMotivation -= 10;

        // Must run first. It stops any spin in progress, restores timer to 10 and speed to 650,
        // and snaps the strip home. A speed bonus added before this call would be overwritten.
        ResetSkin();
        
        

        // Hides selection and shows the strip. winPanel is left alone; OpenAgain hides it itself.
        selectCasesPanel.SetActive(false);
        casespinPanel.SetActive(true);

        // The int overload of Random.Range excludes its maximum, so this adds 1 to 49. For
        // example, a roll of 25 gives speed 675, and the strip then travels about 50 × 675 =
        // 33,750 units.
        speed += UnityEngine.Random.Range(1, 50);

        

        // These are separate ifs, not else-if, so only the flag exclusivity kept by the Select
        // methods limits this to one pool.
        if (lowBool == true)
        {
            // Every slot gets its own independent random pick, so duplicate items in one strip are
            // possible.
            foreach (Skins s in skinBoxs)
            {
                // The index falls between 0 and Length − 1, so each knife in the pool has the same
                // chance.
                s.SetSkin(lowCase[UnityEngine.Random.Range(0, lowCase.Length)]);
            }
        }
        // The 50-cost pool, used when normBool is set.
        if(normBool == true)
        {
            foreach (Skins s in skinBoxs)
            {
                s.SetSkin(normCase[UnityEngine.Random.Range(0, normCase.Length)]);
            }
        }
         // The 200-cost pool, used when highBool is set.
         if (highBool == true)
        {
            foreach (Skins s in skinBoxs)
            {
                s.SetSkin(highCase[UnityEngine.Random.Range(0, highCase.Length)]);
            }
        }
        // The 400-cost pool. If no flag is set at all, the slots keep their previous contents.
        if (rareBool == true)
        {
            foreach (Skins s in skinBoxs)
            {
                s.SetSkin(rareCase[UnityEngine.Random.Range(0, rareCase.Length)]);
            }
        }
         
        // Raised only after the slots are filled. FixedUpdate starts moving the strip on its next
        // step and pays out when the timer ends.
        startskinsBool = true;
        
    }

    

    /// <summary>
    /// Puts the strip back at rest. It is also an inspector button. It leaves the tier flags, the
    /// panels and the slot contents untouched.
    /// </summary>
    [Button("Reset Skin") ]
    public void ResetSkin()
    {
        // Cleared first so that motion stops. An interrupted spin never reaches WinSkins, because
        // FixedUpdate pays only while this flag is true.
        startskinsBool = false;
        // A full 10-second countdown, which also restores the starting value of the speed factor.
        timer = 10;
        // Base speed, before the random bonus that StartSkin adds.
        speed = 650;
        

        // Copies a local position, so it lands on the same spot only if both transforms share a
        // parent space.
        mainBox.transform.localPosition = mainBoxSavePos.localPosition;
    }
    /// <summary>
    /// Returns to case selection. It does not stop a running spin or clear the flags, so a spin
    /// still moving would still finish and call WinSkins, which shows winPanel again.
    /// </summary>
    public void BackCases()
    {

        // Hides the result, then the strip, then shows selection; no money or motivation changes
        // here.
        winPanel.SetActive(false);
        casespinPanel.SetActive(false);
        selectCasesPanel.SetActive(true);
    }

    /// <summary>
    /// Repeats the last tier bought, using the flags the Select methods left behind. With no flag
    /// set, it does nothing and shows no warning. The branches are separate ifs, but StartSkin
    /// leaves the flags as they were, so at most one branch runs in normal use.
    /// </summary>
    public void OpenAgain()
    {
        // The 20-cost repeat, with the same balance-then-motivation order as SelectLowCase.
        if (lowBool)
            
        {
            // The same inclusive 20 threshold as the first purchase.
            if (PlayerPrefs.GetFloat("cardmoney") >= 20)
            {
                // Motivation gate: failing it leaves winPanel open and nothing charged.
                if (playerStats.gamblingMotivation >= 10)
                {
                    // Charges 20 before the spin starts.
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 20);
                // StartSkin does not touch winPanel, so it does not matter whether it runs before
                // or after the panel is hidden.
                StartSkin();
                // Hides the result panel so that the moving strip underneath is visible.
                winPanel.SetActive(false);
                }
                else
                {
                     // The refusal appears over the still-open result panel.
                     if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
                }
                 else if(PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
                }
                }
                
            }
                
            else
            {


                // Balance refusal; the player stays on the result panel and can use BackCases.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
                }
            }

        }
            
        

        // The 50-cost repeat.
        if (normBool)
        {
           // Inclusive 50 threshold.
           if(PlayerPrefs.GetFloat("cardmoney") >= 50)
            {
                if (playerStats.gamblingMotivation >= 10)
                {
                    // Charges 50, for example 120 becomes 70.
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 50);
                // Spins from normCase, because normBool is the only flag still set.
                StartSkin();
                winPanel.SetActive(false);
                }
                else
                {
                     if (PlayerPrefs.GetString("language") == "english")
                    {
                        WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "chinese")
                    {
                        WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "french")
                    {
                        WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "german")
                    {
                        WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "portuguese")
                    {
                        WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "japanese")
                    {
                        WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "polish")
                    {
                        WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "russian")
                    {
                        WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "turkish")
                    {
                        WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
                    }
                }
                
            }
            else
            {


                if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
                }
            }
            
                
            


        }
        // The 200-cost repeat.
        if (highBool)
        {
            // Inclusive 200 threshold.
            if(PlayerPrefs.GetFloat("cardmoney") >= 200)
            {
                if (playerStats.gamblingMotivation >= 10)
                {
                    // Charges 200.
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 200);
                StartSkin();
                winPanel.SetActive(false);
                }
                else
                {
                     if (PlayerPrefs.GetString("language") == "english")
                    {
                        WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "chinese")
                    {
                        WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "french")
                    {
                        WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "german")
                    {
                        WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "portuguese")
                    {
                        WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "japanese")
                    {
                        WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "polish")
                    {
                        WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "russian")
                    {
                        WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
                    }
                    else if(PlayerPrefs.GetString("language") == "turkish")
                    {
                        WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
                    }
                }
                
            }
            else
            {


                if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
                }
            }
            
                 
            

        }
        // The 400-cost repeat.
        if (rareBool)
        {
            // Inclusive 400 threshold.
            if (PlayerPrefs.GetFloat("cardmoney") >= 400)
            {
                if (playerStats.gamblingMotivation >= 10)
                {
                    // Charges 400.
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 400);
                // This branch hides the panel before StartSkin; the result is the same as in the
                // other branches.
                winPanel.SetActive(false);
                // Spins from rareCase.
                StartSkin();
                }
                else
                {
                     // Low-motivation refusal; no charge is made.
                     if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
                }
                 else if(PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
                }
                }
               
            }
                
            else
            {


                // Balance refusal for repeating the 400-cost case.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
                }
            }
        }
    }


    /// <summary>
    /// Called by FixedUpdate exactly once per finished spin. It shows the result and credits the
    /// item's price, so the net change to the balance is the item price minus the case price. For
    /// example, a 50-cost case that yields a 35 item leaves the balance 15 lower.
    /// </summary>
    void WinSkins()
    {

        // Shown on top of the strip panel, which stays active.
        winPanel.SetActive(true);

        // Reads whatever skinDetector holds in winSkin at the moment the timer ends.
        winSkinImage.sprite = skinDetector.winSkin.skinIcon;

        winSkinName.text = skinDetector.winSkin.itemName;
        // The price uses default number formatting, unlike the one-decimal balance text.
        winSkinPrice.text = skinDetector.winSkin.itemPrice + "$";
        // Credits under the same key that the purchases charge, so the payout is saved together
        // with the balance.
        PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + skinDetector.winSkin.itemPrice);
        // PlayOneShot with a 0.25 volume scale layers the sound without stopping other clips on
        // mySource.
        mySource.PlayOneShot(winCasesfx, 0.25f);

    }


    /// <summary>
    /// Runs on the fixed timestep, so the countdown and the strip distance depend on fixedDeltaTime
    /// rather than on frame rate. The UI refresh runs on every step, even while idle.
    /// </summary>
    void FixedUpdate()
    {
        // Keeps the slider matched to motivation, including changes made elsewhere.
        gamblingMotivationSlider.value = playerStats.gamblingMotivation;
        // The "F1" format rounds to one decimal using the current culture, for example 23.456
        // shows as 23.5$.
        cardmoneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1") + "$";
        if (startskinsBool)
        {
            // Counts down by one fixed step. At a 0.02-second step, 10 seconds take about 500
            // steps.
            timer -= Time.fixedDeltaTime;

            // Moves left by fixedDeltaTime × speed × timer, so velocity falls linearly to zero. At
            // speed 675 with a 0.02 step, the first step moves 0.02 × 675 × 9.98 ≈ 134.7 units.
            // The timer values sum to about 2,495, and 0.02 × 2,495 ≈ 49.9 seconds, so the strip
            // travels about 49.9 × 675 ≈ 33,683 units in total.
            mainBox.transform.localPosition = new Vector3(mainBox.transform.localPosition.x - Time.fixedDeltaTime * speed * (timer), mainBox.transform.localPosition.y, mainBox.transform.localPosition.z);
        }
        

        // Evaluated every step. After a payout the timer stays at 0, so the inner flag is what
        // prevents repeated wins.
        if (timer <= 0)
        {
            // True only for the step on which the countdown of an active spin crosses zero.
            if (startskinsBool)
            {


                // Cleared before WinSkins so that motion stops and the payout cannot run again.
                startskinsBool = false;
                // Removes any negative overshoot from the last decrement. The timer stays at 0
                // until ResetSkin sets it back to 10.
                timer = 0;
                // Shows and credits the result selected by skinDetector.
                WinSkins();
            }
        }
        
        

    }

}
