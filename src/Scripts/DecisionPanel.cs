/*
 * Runs one decision card panel that shows a localized question with two answers and applies the
 * chosen answer's effects to four stats. ShowCard fills the texts and background and makes the
 * panel selectable. Clicked adds the chosen side's deltas to fun, liar, quality and community,
 * locks further clicks, plays the throw animation and starts Flasher. Flasher sets per-stat color
 * flags from the signs of the deltas, clears them after 1.5 seconds and disables the panel 0.25
 * seconds later. Every frame, Update shows dotted markers for the stats the hovered side would
 * change, draws each stat as a bar fill and eases each bar toward the color its flag picks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using NaughtyAttributes;
using UnityEngine.UI;
using Unity.RemoteConfig;
using TMPro;

public class DecisionPanel : MonoBehaviour
{
    /// <summary>
    /// Set true by ShowCard and false by Clicked, so only the first click after a card is shown
    /// counts; a second click falls through without touching the stats.
    /// </summary>
    [HideInInspector]
    public bool selectable = true;
    /// <summary>
    /// Card whose per-side deltas, texts and sprite are read here; ShowCard and Clicked always
    /// dereference it, and Update does while the hover bool is set.
    /// </summary>
    public DecisionCard myCard;
    public Animator decisionCardAnim;
    public Animator topPanel;
    public Text leftTxt;
    public Text rightTxt;
    public Text askTxt;
    public Image bg;
    public Animator decisionPanel;
    /// <summary>
    /// Which side this panel previews on hover; Update reads this field, while Clicked uses its own
    /// parameter of the same name, which hides it.
    /// </summary>
    public bool isLeft;
    public GameObject funDotted;
    public GameObject liarDotted;
    public GameObject qualityDotted;
    public GameObject communityDotted;
    /// <summary>
    /// Stats are drawn on a 0 to 100 scale: Update sets bar fill to stat × 0.01, so the starting 50
    /// fills half a bar.
    /// </summary>
    public int fun;
    public int liar;
    public int quality;
    public int community;
    public Image funImage;
    public Image liarImage;
    public Image qualityImage;
    public Image communityImage;
    /// <summary>
    /// Holds "left" or "right" after a click so Flasher knows which side's deltas to read.
    /// </summary>
    string selectedType;
    public Color redColor;
    public Color greenColor;
    public Color normalColor;
    /// <summary>
    /// Color flags per bar: 0 eases toward normalColor, 1 toward greenColor, 2 toward redColor;
    /// Flasher sets and clears them, Update reads them.
    /// </summary>
    int funColorCount;
    int liarColorCount;
    int qualityColorCount;
    int communityColorCount;
    /// <summary>
    /// Background sprites; ShowCard picks one at random, so the array needs at least one entry.
    /// </summary>
    public Sprite[] myBgColors;
    public Image mybgImage;
    /// <summary>
    /// Scales the per-frame color lerp factor; at 100 and 60 frames per second the factor is about
    /// 1.67, which Color.Lerp clamps to 1, so bars reach the target color in one frame.
    /// </summary>
    public float colorSpeed = 100;
    
    void OnEnable()
    {
        // Flasher disables the panel after a choice, so this resets the card animation each time
        // the panel is shown again.
        decisionCardAnim.SetTrigger("reset");
    }

    /// <summary>
    /// Applies one side of myCard to the four stats once per shown card; the parameter picks left
    /// or right deltas, and both paths then lock, throw and start Flasher.
    /// </summary>
    public void Clicked(bool isLeft)
    {
        if (selectable)
        {
            if (isLeft)
            {
                print("SELECTED LEFT");
                // Each stat gains the left-side delta whatever its sign, since both tests add it:
                // leftfun = -5 takes fun from 50 to 45, leftfun = 3 takes it to 53, and 0 leaves
                // it unchanged.
                if (myCard.leftfun >= 1)
                {
                    fun += myCard.leftfun;
                }
                else if (myCard.leftfun <= 1)
                {
                    fun += myCard.leftfun;
                }
                if (myCard.leftliar >= 1)
                {
                    liar += myCard.leftliar;
                }
                else if (myCard.leftliar <= 1)
                {
                    liar += myCard.leftliar;
                }
                if (myCard.leftquality >= 1)
                {
                    quality += myCard.leftquality;
                }
                else if (myCard.leftquality <= 1)
                {
                    quality += myCard.leftquality;
                }
                if (myCard.leftcommunity >= 1)
                {
                    community += myCard.leftcommunity;
                }
                else if (myCard.leftcommunity <= 1)
                {
                    community += myCard.leftcommunity;
                }

                // Locking before the animation and Flasher start keeps a repeated click from
                // adding the deltas twice.
                selectable = false;
                decisionCardAnim.SetTrigger("throw");
                selectedType = "left";
                StartCoroutine(Flasher());
            }
            else
            {
                print("SELECTED RIGHT");
                
                if (myCard.rightfun >= 1)
                {
                    fun += myCard.rightfun;
                }
                else if (myCard.rightfun <= 1)
                {
                    fun += myCard.rightfun;
                }
                if (myCard.rightliar >= 1)
                {
                    liar += myCard.rightliar;
                }
                else if (myCard.rightliar <= 1)
                {
                    liar += myCard.rightliar;
                }
                if (myCard.rightquality >= 1)
                {
                    quality += myCard.rightquality;
                }
                else if (myCard.rightquality <= 1)
                {
                    quality += myCard.rightquality;
                }
                if (myCard.rightcommunity >= 1)
                {
                    community += myCard.rightcommunity;
                }
                else if (myCard.rightcommunity <= 1)
                {
                    community += myCard.rightcommunity;
                }

                // Same lock and hand-off as the left branch, with Flasher reading the right-side
                // deltas.
                selectable = false;
                decisionCardAnim.SetTrigger("throw");
                selectedType = "right";
                StartCoroutine(Flasher());
            }
        }
        
    }

    /// <summary>
    /// Turns the chosen side's deltas into color flags: a positive delta gives 1 (green), a
    /// negative one 2 (red), and a zero delta leaves that flag as it was, which is 0 after the
    /// previous run's reset; e.g. rightfun = -4 and rightliar = 0 flash only the fun bar red.
    /// </summary>
    IEnumerator Flasher()
    {
        if (selectedType == "right")
        {
            if (myCard.rightfun != 0)
            {
                if (myCard.rightfun >= 1)
                {
                    funColorCount = 1;
                }
                else if (myCard.rightfun <= 1)
                {
                    funColorCount = 2;
                }
            }

            if (myCard.rightliar != 0)
            {
                if (myCard.rightliar >= 1)
                {
                    liarColorCount = 1;
                }
                else if (myCard.rightliar <= 1)
                {
                    liarColorCount = 2;
                }
            }

            if (myCard.rightquality != 0)
            {
                if (myCard.rightquality >= 1)
                {
                    qualityColorCount = 1;
                }
                else if (myCard.rightquality <= 1)
                {
                    qualityColorCount = 2;
                }
            }

            if (myCard.rightcommunity != 0)
            {
                if (myCard.rightcommunity >= 1)
                {
                    communityColorCount = 1;
                }
                else if (myCard.rightcommunity <= 1)
                {
                    communityColorCount = 2;
                }
            }
        }
        else if (selectedType == "left")
        {
            if (myCard.leftfun != 0)
            {
                if (myCard.leftfun >= 1)
                {
                    funColorCount = 1;
                }
                else if (myCard.leftfun <= 1)
                {
                    funColorCount = 2;
                }
            }

            if (myCard.leftliar != 0)
            {
                if (myCard.leftliar >= 1)
                {
                    liarColorCount = 1;
                }
                else if (myCard.leftliar <= 1)
                {
                    liarColorCount = 2;
                }
            }

            if (myCard.leftquality != 0)
            {
                if (myCard.leftquality >= 1)
                {
                    qualityColorCount = 1;
                }
                else if (myCard.leftquality <= 1)
                {
                    qualityColorCount = 2;
                }
            }

            if (myCard.leftcommunity != 0)
            {
                if (myCard.leftcommunity >= 1)
                {
                    communityColorCount = 1;
                }
                else if (myCard.leftcommunity <= 1)
                {
                    communityColorCount = 2;
                }
            }
        }
        // Update eases the bars toward their flag colors during this wait; clearing the flags
        // afterwards lets them ease back to normalColor at double speed.
        yield return new WaitForSeconds(1.5f);

        funColorCount = 0;
        qualityColorCount = 0;
        liarColorCount = 0;
        communityColorCount = 0;
        
        yield return new WaitForSeconds(0.25f);
        // Deactivating the panel ends the choice; the next OnEnable resets the card animation
        // before the panel is used again.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Puts every stat at the midpoint 50, giving half-filled bars, so isDonateCome starts out
    /// true.
    /// </summary>
    public void SetStartingStats()
    {
        fun = 50;
        liar = 50;
        quality = 50;
        community = 50;
    }

    /// <summary>
    /// True only when all four stats lie in 1..99 inclusive; any stat at 0 or below, or at 100 or
    /// above, gives false, e.g. fun 100 with the others at 50.
    /// </summary>
    public bool isDonateCome()
    {
        if (fun >= 1 && fun <=99 && liar>=1 && liar<=99 && quality >= 1 && quality <= 99 && community>= 1 && community <= 99)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The panel animator's hover bool drives the preview: while it is set, a stat's dotted
        // marker shows only if the side in isLeft has a nonzero delta for it; otherwise all
        // markers hide.
        if (decisionPanel.GetBool("hover"))
        {
            if (isLeft)
            {
                if (myCard.leftfun != 0)
                {
                    funDotted.SetActive(true);
                }
                else
                {
                    funDotted.SetActive(false);
                }
                if (myCard.leftliar != 0)
                {
                    liarDotted.SetActive(true);
                }
                else
                {
                    liarDotted.SetActive(false);
                }
                if (myCard.leftquality != 0)
                {
                    qualityDotted.SetActive(true);
                }
                else
                {
                    qualityDotted.SetActive(false);
                }
                if (myCard.leftcommunity != 0)
                {
                    communityDotted.SetActive(true);
                }
                else
                {
                    communityDotted.SetActive(false);
                }
            }
            else
            {
                if (myCard.rightfun != 0)
                {
                    funDotted.SetActive(true);
                }
                else
                {
                    funDotted.SetActive(false);
                }
                if (myCard.rightliar != 0)
                {
                    liarDotted.SetActive(true);
                }
                else
                {
                    liarDotted.SetActive(false);
                }
                if (myCard.rightquality != 0)
                {
                    qualityDotted.SetActive(true);
                }
                else
                {
                    qualityDotted.SetActive(false);
                }
                if (myCard.rightcommunity != 0)
                {
                    communityDotted.SetActive(true);
                }
                else
                {
                    communityDotted.SetActive(false);
                }
            }
        }
        else
        {
            funDotted.SetActive(false);
            liarDotted.SetActive(false);
            qualityDotted.SetActive(false);
            communityDotted.SetActive(false);
        }
        // Fill amounts come straight from the stats, so fun 73 draws 0.73 of the bar; Image clamps
        // fillAmount to 0..1, so values past 100 draw a full bar.
        funImage.fillAmount = fun * 0.01f;
        liarImage.fillAmount = liar * 0.01f;
        qualityImage.fillAmount = quality * 0.01f;
        communityImage.fillAmount = community * 0.01f;

        // Returning to normal uses twice the factor of the green or red flash, so bars settle back
        // faster than they change; flag values other than 0, 1 or 2 leave the color untouched.
        if (funColorCount == 0)
        {
            funImage.color = Color.Lerp(funImage.color, normalColor, Time.deltaTime * colorSpeed * 2);
        }
        else if (funColorCount == 1)
        {
            funImage.color = Color.Lerp(funImage.color, greenColor, Time.deltaTime * colorSpeed);
        }
        else if (funColorCount == 2)
        {
            funImage.color = Color.Lerp(funImage.color, redColor, Time.deltaTime * colorSpeed);
        }
        
        if (liarColorCount == 0)
        {
            liarImage.color = Color.Lerp(liarImage.color, normalColor, Time.deltaTime * colorSpeed * 2);
        }
        else if (liarColorCount == 1)
        {
            liarImage.color = Color.Lerp(liarImage.color, greenColor, Time.deltaTime * colorSpeed);
        }
        else if (liarColorCount == 2)
        {
            liarImage.color = Color.Lerp(liarImage.color, redColor, Time.deltaTime * colorSpeed);
        }
        
        if (qualityColorCount == 0)
        {
            qualityImage.color = Color.Lerp(qualityImage.color,normalColor, Time.deltaTime * colorSpeed * 2);
        }
        else if (qualityColorCount == 1)
        {
            qualityImage.color = Color.Lerp(qualityImage.color,greenColor, Time.deltaTime * colorSpeed);
        }
        else if (qualityColorCount == 2)
        {
            qualityImage.color = Color.Lerp(qualityImage.color,redColor, Time.deltaTime * colorSpeed);
        }
        
        if (communityColorCount == 0)
        {
            communityImage.color = Color.Lerp(communityImage.color,normalColor, Time.deltaTime * colorSpeed * 2);
        }
        else if (communityColorCount == 1)
        {
            communityImage.color = Color.Lerp(communityImage.color,greenColor, Time.deltaTime * colorSpeed);
        }
        else if (communityColorCount == 2)
        {
            communityImage.color = Color.Lerp(communityImage.color,redColor, Time.deltaTime * colorSpeed);
        }
    }

    /// <summary>
    /// Fills the question and both answers in the language stored under the "language" PlayerPrefs
    /// key, picks a random background and reopens the panel for a click; a key matching none of the
    /// ten names leaves the texts as they were.
    /// </summary>
    [Button("Show Card")]
    public void ShowCard()
    {
        bg.sprite = myCard.cardSprite;
        if (PlayerPrefs.GetString("language") == "english")
        {
            askTxt.text = myCard.askEnglish;
            leftTxt.text = myCard.leftAnswerEnglish;
            rightTxt.text = myCard.rightAnswerEnglish;
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            askTxt.text = myCard.askChinese;
            leftTxt.text = myCard.leftAnswerChinese;
            rightTxt.text = myCard.rightAnswerChinese;
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            askTxt.text = myCard.askFrench;
            leftTxt.text = myCard.leftAnswerFrench;
            rightTxt.text = myCard.rightAnswerFrench;
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            askTxt.text = myCard.askGerman;
            leftTxt.text = myCard.leftAnswerGerman;
            rightTxt.text = myCard.rightAnswerGerman;
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            askTxt.text = myCard.askSpanish;
            leftTxt.text = myCard.leftAnswerSpanish;
            rightTxt.text = myCard.rightAnswerSpanish;
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            askTxt.text = myCard.askPortuguese;
            leftTxt.text = myCard.leftAnswerPortuguese;
            rightTxt.text = myCard.rightAnswerPortuguese;
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            askTxt.text = myCard.askJapanese;
            leftTxt.text = myCard.leftAnswerJapanese;
            rightTxt.text = myCard.rightAnswerJapanese;
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            askTxt.text = myCard.askPolish;
            leftTxt.text = myCard.leftAnswerPolish;
            rightTxt.text = myCard.rightAnswerPolish;
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            askTxt.text = myCard.askRussian;
            leftTxt.text = myCard.leftAnswerRussian;
            rightTxt.text = myCard.rightAnswerRussian;
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            askTxt.text = myCard.askTurkish;
            leftTxt.text = myCard.leftAnswerTurkish;
            rightTxt.text = myCard.rightAnswerTurkish;
        }
        
        // Random.Range with int bounds excludes the maximum, so the index runs from 0 to Length -
        // 1.
        mybgImage.sprite = myBgColors[UnityEngine.Random.Range(0, myBgColors.Length)];
        // Re-arms Clicked for the newly shown card.
        selectable = true;
    }
}
