/*
 * Drives a nickname sign-up form. Each time it is enabled, it clears the input and result panels,
 * then shows a notice if a nickname is already saved. The finish button is enabled only while the
 * field has text and the finger step reports completion; finishing saves the nickname, shows the
 * done panel and calls CompleteQuest with 5.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Registration : MonoBehaviour
{
    public Button registrationCompleteBtn;
    public TMP_InputField nickNameInputField;
    public BlenderFinger blenderFinger;
    public GameObject alreadyHasAccount;
    public GameObject completedRegistration;
    private void OnEnable()
    {
        completedRegistration.SetActive(false);
        alreadyHasAccount.SetActive(false);
        blenderFinger.fingerCompleted = false;
        nickNameInputField.text = string.Empty;

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("blendernickname")))
        {
            alreadyHasAccount.SetActive(true);
        }
    }

    public void CompleteRegistration()
    {
        PlayerPrefs.SetString("blendernickname", nickNameInputField.text);
        completedRegistration.SetActive(true);
        QuestManager.Instance.CompleteQuest(5);
    }

    private void Update()
    {
        // Re-evaluated every frame, so emptying the field or losing fingerCompleted disables the
        // button again.
        if (!string.IsNullOrEmpty(nickNameInputField.text))
        {
            if (blenderFinger.fingerCompleted)
            {
                registrationCompleteBtn.interactable = true;
            }
            else
            {
                registrationCompleteBtn.interactable = false;
            }
        }
        else
        {
            registrationCompleteBtn.interactable = false;
        }
    }
}
