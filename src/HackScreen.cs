/*
 * Runs a hack screen. OnEnable resets letterCount to 1 and HackCompleted to false. Success marks
 * the hack complete and hides the screen a second later. Fail restarts the screen a second later
 * by toggling the object.
 */
using UnityEngine;

public class HackScreen : MonoBehaviour
{
    public string LetterOne;
    public string LetterTwo;
    public string LetterThree;
    public string LetterFour;
    public int letterCount;
    public bool HackCompleted;
    public AudioClip correctSfx;
    public AudioClip failSfx;

    void OnEnable()
    {
        letterCount = 1;
        HackCompleted = false;
    }

    public void CorrectSound()
    {
        AudioManager.Instance.ComputerPlaySound(correctSfx, 1, 0);
    }

    public void FailSound()
    {
        AudioManager.Instance.ComputerPlaySound(failSfx, 1, 0);
    }

    public void Success()
    {
        HackCompleted = true;
        // Invoke looks up the method by name, so renaming CloseHackScreen breaks this call without
        // a compile error.
        Invoke("CloseHackScreen", 1f);
    }

    public void Fail()
    {
        Invoke("RestartHack", 1f);
    }

    void CloseHackScreen()
    {
        gameObject.SetActive(false);
    }

    // Re-enabling the screen resets the code and every Letter (their OnEnable).
    void RestartHack()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
