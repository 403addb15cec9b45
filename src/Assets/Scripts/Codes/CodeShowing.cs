/*
 * Types out txt's current text one character at a time. LetterToLetter captures and clears the
 * text, and Update then chains Letter coroutines, each waiting speed seconds before adding one
 * character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CodeShowing : MonoBehaviour
{
    public Text txt;
    public char[] myCharList;
    bool charLetter;
    public float speed;

    bool charRoutine;
    Coroutine letterRoutine;

    public string myStr;
    public int charNumber;

    /// <summary>
    /// Must be called after txt.text holds the full string. Calling it again stops the running
    /// coroutine and restarts from the first character.
    /// </summary>
    public void LetterToLetter()
    {
        myCharList = new char[0];
        string firstText = txt.text;
        txt.text = string.Empty;
        myStr = string.Empty;
        myCharList = firstText.ToCharArray();
        if (letterRoutine != null)
        {
            StopCoroutine(letterRoutine);
        }
            charRoutine = false;
        charLetter = true;
        charNumber = 0;
    }
    void Update()
    {


        if (charLetter)
        {
            // charRoutine is set before the coroutine starts, so only one Letter runs at a time.
            if (!charRoutine)
            {
                charRoutine = true;
                letterRoutine = StartCoroutine(Letter());
            }
        }
    }
    IEnumerator Letter()
    {
        yield return new WaitForSeconds(speed);
        if (charNumber < myCharList.Length)
        {
            myStr += myCharList[charNumber].ToString();
            charNumber++;
            charRoutine = false;
            txt.text = myStr;
        }
        else
        {
            charLetter = false;
            charRoutine = false;
        }

    }
}
