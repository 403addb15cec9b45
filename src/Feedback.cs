/*
 * A feedback form: the player types text, picks an importance from one to five stars and submits
 * it as a web form post. Update enables the submit button only while text is present.
 * SendFeedBackButton allows one send until ResetFeedback sets dailyFeedback again, then shows a
 * confirmation panel for five seconds. When a send is not allowed it shows a warning in the saved
 * language instead. The message is sent with the importance level as a prefix.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Feedback : MonoBehaviour
{
    public InputField txtData;
    public Button btnSumbit;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;
    public GameObject star5;
    /// <summary>
    /// Starts at 3, and Start sets it back to 3 with the first three stars shown.
    /// </summary>
    public int importanceLevel = 3;

    public bool dailyFeedback = true;

    /// <summary>
    /// Base address of the form; the post goes to this base followed by formResponse, with the text
    /// under the field name kGFormEntryID.
    /// </summary>
    public static string kGFormBaseURL =
        "https://docs.google.com/forms/d/e/YOUR_FORM_ID/";
    public const string kGFormEntryID = "entry.YOUR_ENTRY_ID";
    public GameObject feedbackSendedPanel;

    void Start() 
    {
     importanceLevel = 3;
     star1.SetActive(true);
     star2.SetActive(true);
     star3.SetActive(true);
     star4.SetActive(false);
     star5.SetActive(false);
    }

    void Update()
    {
        if (txtData.text.Length < 1)
        {
            btnSumbit.interactable = false;
        }
        else
        {
            btnSumbit.interactable = true;
        }
    }

    /// <summary>
    /// All stars are hidden first and then the first importanceNumber are shown; a value outside 1
    /// to 5 is still stored but leaves every star hidden.
    /// </summary>
    public void ImportanceButton(int importanceNumber)
    {
        importanceLevel = importanceNumber;
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        star4.SetActive(false);
        star5.SetActive(false);

        if (importanceLevel == 1)
        {
            star1.SetActive(true);
        }
        if (importanceLevel == 2)
        {
            star1.SetActive(true);
            star2.SetActive(true);
        }
        if (importanceLevel == 3)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }
        if (importanceLevel == 4)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);
        }
        if (importanceLevel == 5)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);
            star5.SetActive(true);
        }

    }


    public void SendFeedBackButton()
    {
        if (dailyFeedback)
        {
            dailyFeedback = false;
            // Example: level 4 with the text Hello sends IL:4: Hello.
            StartCoroutine(SendGFormData("IL:" + importanceLevel.ToString() + ": " + txtData.text));
            feedbackSendedPanel.SetActive(true);
            // The panel closes 5 seconds later through closefeedbacksendedpanel.
            Invoke("closefeedbacksendedpanel",5f);
        }
        else 
        {
        if (PlayerPrefs.GetString("language") == "english")
        {
          WarningTipManager.Instance.ShowWarning("You must spend 1 day in the game for a new feedback.",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
          WarningTipManager.Instance.ShowWarning("您必须在游戏中花费1天才能获得新的反馈。",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
          WarningTipManager.Instance.ShowWarning("Vous devez passer 1 jour dans le jeu pour un nouveau feedback.",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
          WarningTipManager.Instance.ShowWarning("Sie müssen 1 Tag im Spiel verbringen, um ein neues Feedback zu erhalten.",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
          WarningTipManager.Instance.ShowWarning("Debes pasar 1 día en el juego para recibir nuevos comentarios.",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
          WarningTipManager.Instance.ShowWarning("Você deve passar 1 dia no jogo para um novo feedback.",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
          WarningTipManager.Instance.ShowWarning("新しいフィードバックを得るには、ゲームに1日費やす必要があります。",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
          WarningTipManager.Instance.ShowWarning("Aby otrzymać nową opinię, musisz spędzić 1 dzień w grze.",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
          WarningTipManager.Instance.ShowWarning("Вы должны провести в игре 1 день, чтобы получить новый отзыв.",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
          WarningTipManager.Instance.ShowWarning("Yeni bir geri bildirim için oyunda 1 gün geçirmelisiniz.",1.5f);
        }
        }
    }

    void closefeedbacksendedpanel() 
    {
        feedbackSendedPanel.SetActive(false);
    }
    /// <summary>
    /// A string argument is sent as it is, and any other value is serialized with JsonUtility. The
    /// request is disposed when the using block ends after the send finishes, and nothing in the
    /// response is examined.
    /// </summary>
    static IEnumerator SendGFormData<T>(T dataContainer)
    {
        
        string dataContainerJSON =
                dataContainer is string ? dataContainer.ToString() : JsonUtility.ToJson(dataContainer);

        WWWForm form = new WWWForm();
        form.AddField(kGFormEntryID, dataContainerJSON);
        
        string uri = $"{kGFormBaseURL}formResponse";
        using (UnityWebRequest www = UnityWebRequest.Post(uri, form))
        {
            yield return www.SendWebRequest();
        }
    }

    /// <summary>
    /// Allows another submission; nothing in this class calls it.
    /// </summary>
    public void ResetFeedback() 
    {
        dailyFeedback = true;
    }

}
