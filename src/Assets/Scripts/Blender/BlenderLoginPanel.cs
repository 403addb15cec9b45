/*
 * Runs the login step of the site page. The login button is usable only after the finger check has
 * passed and a nickname has been stored. Pressing it sets the shared isLogin flag on BlenderPage
 * and shows the completed view.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BlenderLoginPanel : MonoBehaviour
{
    public TMP_InputField nickNameInputField;
    public BlenderFinger loginFinger;
    public Button loginButton;
    public GameObject registrationInfo;
    public BlenderPage blenderPage;
    public Text nicknameTxt;
    public GameObject loginCompleted;
    /// <summary>
    /// Each time the panel opens, the finger check and the completed view are reset, so the finger
    /// step must be done again. The registration notice shows only while no nickname is stored;
    /// otherwise the stored one is filled in.
    /// </summary>
    private void OnEnable() 
    {
        loginCompleted.SetActive(false);
        loginFinger.fingerCompleted =false;
        loginButton.interactable = false;
        if(string.IsNullOrEmpty(PlayerPrefs.GetString("blendernickname")))
        {
            registrationInfo.SetActive(true);
        }
        else
        {
            registrationInfo.SetActive(false);
            nickNameInputField.text = PlayerPrefs.GetString("blendernickname");
        }
    }
    /// <summary>
    /// Rechecked every frame, so the button unlocks as soon as both the finger step and a stored
    /// nickname are present.
    /// </summary>
    private void Update() 
    {
        if(loginFinger.fingerCompleted==true)
        {
            if(!string.IsNullOrEmpty(PlayerPrefs.GetString("blendernickname")))
            {
                loginButton.interactable = true;

            }
            else
            {
                loginButton.interactable = false;
            }           
        }
        else
        {
            loginButton.interactable = false;
        }
        if(blenderPage.isLogin)
        {
            loginCompleted.SetActive(true);
        }
    }
    /// <summary>
    /// Sets the flag that BlenderPage.Update reads to reveal its login-only buttons.
    /// </summary>
    public void LoginButton()
    {
        blenderPage.isLogin = true;
        nicknameTxt.text = PlayerPrefs.GetString("blendernickname");
        loginCompleted.SetActive(true);
    }
}
