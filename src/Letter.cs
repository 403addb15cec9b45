/*
 * One clickable letter tile in a four-step code-guessing screen. All tiles share
 * hackScreen.letterCount, which tells SetLetter whether to compare against LetterOne, LetterTwo,
 * LetterThree or LetterFour. A match colours the tile trueColor and plays the correct sound; a
 * miss colours it failColor and calls Fail. A match at the fourth step also calls Success.
 * Hovering drives the animator's "on" bool, and OnEnable resets the tile whenever the screen is
 * shown again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Letter : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public HackScreen hackScreen;
    public Animator myAnim;
    public  Image defaultImage;
    public Color defaultColor;
    public Color trueColor;
    public Color failColor;
    /// <summary>
    /// Set on the first accepted click, so each tile counts at most once per enable.
    /// </summary>
    public bool letterClicked;
    public string letterChar;
    public Text letterTxt;

    /// <summary>
    /// Clears colour and the clicked flag so a reopened screen starts fresh, and redraws letterChar
    /// in case it was changed while the tile was disabled.
    /// </summary>
    void OnEnable()
    {
        defaultImage.color = defaultColor;
        letterClicked = false;
        letterTxt.text = letterChar;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        myAnim.SetBool("on", true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        myAnim.SetBool("on", false);
    }

    public void SetLetter()
    {
        // Ignores repeat clicks on this tile and any click after the screen reports HackCompleted.
        if (!letterClicked && !hackScreen.HackCompleted)
        {
            letterClicked = true;

            // Example: with letterCount 2 and LetterTwo "K", clicking the "K" tile turns it
            // green-coloured (trueColor), and every other tile would call Fail.
            if(hackScreen.letterCount == 1)
            {
                if (letterChar == hackScreen.LetterOne)
                {
                    defaultImage.color = trueColor;
                    hackScreen.CorrectSound();
                }
                else
                {
                    defaultImage.color = failColor;
                    hackScreen.Fail();
                    hackScreen.FailSound();
                }



            }
            else if(hackScreen.letterCount == 2)
            {
                if (letterChar == hackScreen.LetterTwo)
                {
                    defaultImage.color = trueColor;
                    hackScreen.CorrectSound();
                }
                else
                {
                    defaultImage.color = failColor;
                    hackScreen.Fail();
                    hackScreen.FailSound();
                }

            }
            else if(hackScreen.letterCount == 3)
            {
                if (letterChar == hackScreen.LetterThree)
                {
                    defaultImage.color = trueColor;
                    hackScreen.CorrectSound();
                }
                else
                {
                    defaultImage.color = failColor;
                    hackScreen.Fail();
                    hackScreen.FailSound();
                }

            }
            else if(hackScreen.letterCount == 4)
            {
                if (letterChar == hackScreen.LetterFour)
                {
                    defaultImage.color = trueColor;
                    hackScreen.Success();
                    hackScreen.CorrectSound();
                }
                else
                {
                    defaultImage.color = failColor;
                    hackScreen.Fail();
                    hackScreen.FailSound();
                }

            }

            // Advances on every accepted click, right or wrong. Past 4 no branch matches, but
            // clicked tiles are still marked and the count keeps rising.
            hackScreen.letterCount += 1;
        }
    }


}
