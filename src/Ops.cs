/*
 * Runs the in-game streaming computer screen: it unlocks the streaming panel with a stored key,
 * starts and stops a stream, and redraws the live or closed stream state every frame. StartStream
 * and StopStream only flip streamisStart and do one-off setup or teardown; Update reads that flag
 * and sets the matching buttons, overlays, webcam feed and energy drain. Each frame Update
 * compares the entered bitrate with recommendedBitrate, which SetRecomendedBitrate rebuilds from
 * the quality and fps dropdowns and the two toggles. The gap between them sets the drop-indicator
 * color, and the DroppedFrames coroutine refreshes a random dropped-frame readout from the same
 * gap. Player-facing text is chosen by the "language" string in PlayerPrefs, and Steam
 * achievements are checked after every start or stop click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using Michsky.UI.ModernUIPack;

/// <summary>
/// MonoBehaviour whose public fields are wired in the inspector; Update uses most of them every
/// frame without null checks, so every reference it touches must be assigned before the object is
/// enabled.
/// </summary>
public class Ops : MonoBehaviour
{
    /// <summary>
    /// Shown only while streamisStart is true, hidden otherwise; Update sets it each frame.
    /// </summary>
    public GameObject liveObj;

    public GameObject streamKeyPanel;
    public TMP_InputField inputField;
    public Button approveBtn;
    public Text nicknameTxt;

    public GameObject enterKeyPanel;
    public GameObject streamingPanel;

    /// <summary>
    /// Set to true once a correct key has been entered; this class only writes it.
    /// </summary>
    public bool keySuccess;

    /// <summary>
    /// Quality index 0–7 and fps index 0–3 each add a fixed amount to recommendedBitrate in
    /// SetRecomendedBitrate; other indices add nothing.
    /// </summary>
    public CustomDropdown streamQuality;
    public CustomDropdown streamFps;
    public CustomDropdown startCategory;

    /// <summary>
    /// Free-text bitrate typed by the player; StartStream requires it to parse to at least 100, and
    /// Update lowers it to the upload-speed cap while live.
    /// </summary>
    public TMP_InputField bitrateInputField;
    public Text recommendedBitrateTxt;
    /// <summary>
    /// Rebuilt from zero on every SetRecomendedBitrate call, so its value always matches the
    /// current dropdowns and toggles rather than piling up over frames.
    /// </summary>
    public int recommendedBitrate;

    public Toggle webCamToggle;
    public Toggle saveVideoToggle;

    /// <summary>
    /// Central live flag: StartStream sets it, StopStream clears it, and Update derives all live or
    /// closed visuals and the energy drain from it.
    /// </summary>
    public bool streamisStart;

    public GameObject startStreamButton;
    public GameObject stopStreamButton;

    /// <summary>
    /// Its color is picked each frame from diff, running from noDropColor to veryHighDropColor as
    /// the entered bitrate falls further below the recommended one.
    /// </summary>
    public Image dropImage;

    public Color noDropColor;
    public Color smallDropColor;
    public Color normalDropColor;
    public Color highDropColor;
    public Color veryHighDropColor;

    /// <summary>
    /// Shows the dropped-frame readout while live and the localized "stream closed" text while not.
    /// </summary>
    public Text droppedFrames;

    public GameObject streamCamera;
    public GameObject streamClosedBlackImage;

    /// <summary>
    /// Guard so only one DroppedFrames coroutine runs at a time: Update sets it before starting one
    /// and the coroutine clears it when it finishes.
    /// </summary>
    private bool frames;

    /// <summary>
    /// Entered bitrate minus recommendedBitrate, recomputed each live frame; negative means the
    /// entered bitrate is below the recommendation.
    /// </summary>
    public float diff;

    /// <summary>
    /// Handle to the running DroppedFrames coroutine so StopStream can cancel it.
    /// </summary>
    private Coroutine routine;

    /// <summary>
    /// Webcam part currently feeding webCamRenderTexture; Update sets it from the current table and
    /// clears it when the feed is turned off or the webcam is gone.
    /// </summary>
    public Parts myWebCamera;

     public InternetManager internetManager;
    public ComputerPanel computerPanel;

    public GameObject WebcamImage;
    /// <summary>
    /// Target that the active webcam's camera renders into, so the UI image can show the feed.
    /// </summary>
    public RenderTexture webCamRenderTexture;

    public ToggleAnim webcamToggleAnim;

    public StreamStats streamStats;
    public ChatManager chatManager;

    /// <summary>
    /// Active while live; its button calls SaveStreamBlockedButton, which tells the player the
    /// setting cannot change during a stream.
    /// </summary>
    public GameObject saveStreamBlocked;

    public InputField streamNameInput;
    public Text streamNameTxt;

    /// <summary>
    /// Sum of the quality step (1–8) and the fps step (1–4) from SetRecomendedBitrate, so valid
    /// selections give 2 to 12; webcam and save toggles do not change it.
    /// </summary>
    [Tooltip("Min=2 Max=12")]
    public int streamValue;

    /// <summary>
    /// Energy lost per second while live, scaled by Time.deltaTime in Update and raised by 1.6 when
    /// a comfort stat is out of range.
    /// </summary>
    public float energyMinusCounter;

    public PlayerStats playerStats;

    public DecisionPanel decisionPanel;

    public GameObject fullscreenCameraObj;

    public StreamCalendar streamCalendar;

    public GameObject streamHoverInfo;

     /// <summary>
     /// Checks the typed key against the integer stored under "streamkey" in PlayerPrefs; Update
     /// only enables the approve button when exactly four characters are entered.
     /// </summary>
     public void ApproveButton()
    {
        // The typed text is parsed to an int before comparing, so leading zeros in the input do
        // not affect the match.
        if(PlayerPrefs.GetInt("streamkey") == int.Parse(inputField.text))
        {
            // Swap from the key-entry panel to the streaming panel on a match.
            enterKeyPanel.SetActive(false);
            streamingPanel.SetActive(true);
            keySuccess = true;    

            // The nickname comes from PlayerPrefs, not from anything the player types here.
            nicknameTxt.text = PlayerPrefs.GetString("blendernickname");        
        }
        else
        {
            // The failure warning is picked by the "language" setting; a language value outside
            // the ten listed shows no warning at all.
            if(PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Key not found!", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("找不到密钥！", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Clé introuvable!", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Schlüssel nicht gefunden!", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("¡Clave no encontrada!", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Chave não encontrada!", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("キーが見つかりません！", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Klucz nie odnaleziony!", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
               WarningTipManager.Instance.ShowWarning("Ключ не найден!", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Yayın anahtarı bulunamadı!", 1.5f);
            }
        }

         // The click sound plays whether or not the key matched.
         AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Shows only a localized tip saying the title is changed elsewhere; it changes no state.
    /// </summary>
    public void StreamTitle()
    {
        // Same language pattern as the other messages: ten exact string matches, nothing shown for
        // any other value.
        if (PlayerPrefs.GetString("language") == "english")
        {
            WarningTipManager.Instance.ShowWarning("You can change the stream title on the blender website", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            WarningTipManager.Instance.ShowWarning("您可以在Blender网站上更改流标题", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            WarningTipManager.Instance.ShowWarning("Vous pouvez modifier le titre du flux sur le site Web du mélangeur", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            WarningTipManager.Instance.ShowWarning("Sie können den Stream-Titel auf der Blender-Website ändern", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            WarningTipManager.Instance.ShowWarning("Puedes cambiar el título de la transmisión en el sitio web de Blender", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            WarningTipManager.Instance.ShowWarning("Você pode alterar o título do stream no site do blender", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            WarningTipManager.Instance.ShowWarning("ブレンダーのWebサイトでストリームのタイトルを変更できます", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            WarningTipManager.Instance.ShowWarning("Możesz zmienić tytuł strumienia na stronie blendera", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            WarningTipManager.Instance.ShowWarning("Вы можете изменить заголовок потока на сайте блендера.", 2.5f);
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            WarningTipManager.Instance.ShowWarning("Yayın başlığını blender web sitesinde değiştirebilirsiniz", 2.5f);
        }
    }

    /// <summary>
    /// Tries to go live. It checks, in this order: not already live, bitrate text not empty,
    /// bitrate parses to 100 or more, energy at least 20, microphone on the current table. The
    /// first check that fails shows its own localized warning and nothing starts. After all checks,
    /// whatever the outcome, it plays the click sound and checks achievements.
    /// </summary>
    public void StartStream()
    {
        // A second click while live skips every check and setup but still plays the sound and
        // checks achievements.
        if(!streamisStart)
        {
            // Empty text is caught here so it gets the same "lowest bitrate is 100" message as
            // text that does not parse.
            if(bitrateInputField.text.Length >=1 )
            {
                // A value of exactly 100 passes; for example "99.5" or "abc" falls to the else
                // branch below.
                if(float.TryParse(bitrateInputField.text, out float startBit) && startBit >= 100)
                {
                    // Energy is read through PlayerStats.Instance here, while Update drains
                    // playerStats; exactly 20 is enough to start.
                    if(PlayerStats.Instance.energy >= 20)
                    {
                        // The microphone is looked up on computerPanel.currentTable at the moment
                        // of the click, so it depends on which table is current.
                        if(computerPanel.currentTable._microphone != null)
                        {
                            // Setting this first is what makes the next Update switch the UI to
                            // the live state and start the energy drain.
                            streamisStart = true;

                            // StopStream may stop DroppedFrames before it clears this flag;
                            // resetting it here lets Update start a fresh coroutine on the first
                            // live frame.
                            frames = false;

                            // Turns the stream camera on; StopStream turns it off again.
                            streamCamera.SetActive(true);

                            // Stats and chat are cleared before StreamManager's first-start hook
                            // and the decision panel's starting stats, so each new stream begins
                            // from an empty state.
                            streamStats.ResetStats();
                            chatManager.ClearChat();
                            StreamManager.Instance.StreamFirstStart();
                            decisionPanel.SetStartingStats();

                            // Records on the calendar that a stream was opened today.
                            streamCalendar.streamisopenedtoday = true;
                        }
                        else
                        {
                            // Missing-microphone warning, shown for 3 seconds.
                            if(PlayerPrefs.GetString("language") == "english")
                            {
                                WarningTipManager.Instance.ShowWarning("You need a microphone for start stream.", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "chinese")
                            {
                                 WarningTipManager.Instance.ShowWarning("您需要麦克风才能开始播放。", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "french")
                            {
                                WarningTipManager.Instance.ShowWarning("Vous avez besoin d'un microphone pour démarrer le flux.", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "german")
                            {
                                WarningTipManager.Instance.ShowWarning("Sie benötigen ein Mikrofon für den Start des Streams.", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "spanish")
                            {
                                WarningTipManager.Instance.ShowWarning("Necesita un micrófono para iniciar la transmisión.", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "portuguese")
                            {
                                WarningTipManager.Instance.ShowWarning("Você precisa de um microfone para iniciar a transmissão.", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "japanese")
                            {
                                WarningTipManager.Instance.ShowWarning("ストリーミングを開始するにはマイクが必要です。", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "polish")
                            {
                                WarningTipManager.Instance.ShowWarning("Potrzebujesz mikrofonu do rozpoczęcia transmisji.", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "russian")
                            {
                                WarningTipManager.Instance.ShowWarning("Для стрима нужен микрофон.", 3);
                            }
                            else if (PlayerPrefs.GetString("language") == "turkish")
                            {
                                WarningTipManager.Instance.ShowWarning("Yayını başlatmak için bir mikrofona ihtiyacınız var.", 3);
                            }
                        }
                        
                    }
                    else
                    {
                         if(PlayerPrefs.GetString("language") == "english")
                        {
                            WarningTipManager.Instance.ShowWarning("Your energy level must be over 20 to start the stream.", 3);
                        }
                        else if (PlayerPrefs.GetString("language") == "chinese")
                        {
                              WarningTipManager.Instance.ShowWarning("您的能量水平必须超过20，才能开始播放音乐。", 2.5f);
                        }
                        else if (PlayerPrefs.GetString("language") == "french")
                        {
                            WarningTipManager.Instance.ShowWarning("Votre niveau d'énergie doit être supérieur à 20 pour démarrer le flux.", 2.5f);
                        }
                        else if (PlayerPrefs.GetString("language") == "german")
                        {
                            WarningTipManager.Instance.ShowWarning("Ihr Energieniveau muss über 20 liegen, um den Stream zu starten.", 2.5f);
                        }
                        else if (PlayerPrefs.GetString("language") == "spanish")
                        {
                            WarningTipManager.Instance.ShowWarning("Su nivel de energía debe ser superior a 20 para iniciar la transmisión.", 2.5f);
                        }
                        else if (PlayerPrefs.GetString("language") == "portuguese")
                        {
                            WarningTipManager.Instance.ShowWarning("Seu nível de energia deve ser superior a 20 para iniciar o fluxo.", 2.5f);
                        }
                        else if (PlayerPrefs.GetString("language") == "japanese")
                        {
                            WarningTipManager.Instance.ShowWarning("ストリームを開始するには、エネルギーレベルが20を超えている必要があります。", 2.5f);
                        }
                        else if (PlayerPrefs.GetString("language") == "polish")
                        {
                            WarningTipManager.Instance.ShowWarning("Twój poziom energii musi przekraczać 20, aby rozpocząć strumień.", 2.5f);
                        }
                        else if (PlayerPrefs.GetString("language") == "russian")
                        {
                            WarningTipManager.Instance.ShowWarning("Ваш уровень энергии должен быть более 20, чтобы начать поток.", 2.5f);
                        }
                        else if (PlayerPrefs.GetString("language") == "turkish")
                        {
                            WarningTipManager.Instance.ShowWarning("Yayını başlatmak için enerji seviyenizin 20'nin üzerinde olması gerekir.", 2.5f);
                        }
                        
                    }
                }
                else
                {
                    // Shown when the text is not empty but does not parse or is below 100; the
                    // English version lasts 1.5 s, the others 2.5 s.
                    if(PlayerPrefs.GetString("language") == "english")
                    {
                        WarningTipManager.Instance.ShowWarning("The lowest bitrate you can give is 100", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        WarningTipManager.Instance.ShowWarning("您可以提供的最低比特率是100", 2.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "french")
                    {
                        WarningTipManager.Instance.ShowWarning("Le débit binaire le plus bas que vous puissiez donner est de 100", 2.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        WarningTipManager.Instance.ShowWarning("Die niedrigste Bitrate, die Sie geben können, ist 100", 2.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        WarningTipManager.Instance.ShowWarning("La tasa de bits más baja que puede dar es 100", 2.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        WarningTipManager.Instance.ShowWarning("A taxa de bits mais baixa que você pode fornecer é 100", 2.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        WarningTipManager.Instance.ShowWarning("あなたが与えることができる最低のビットレートは100です", 2.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        WarningTipManager.Instance.ShowWarning("Najniższa przepływność, jaką możesz podać, to 100", 2.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        WarningTipManager.Instance.ShowWarning("Самый низкий битрейт, который вы можете дать - 100", 2.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        WarningTipManager.Instance.ShowWarning("Verebileceğiniz en düşük bit hızı 100", 2.5f);
                    }
                }
            }
            else
            {
                 // Shown when the bitrate field is empty; same text and timings as the branch
                 // above.
                 if(PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("The lowest bitrate you can give is 100", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("您可以提供的最低比特率是100", 2.5f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Le débit binaire le plus bas que vous puissiez donner est de 100", 2.5f);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Die niedrigste Bitrate, die Sie geben können, ist 100", 2.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("La tasa de bits más baja que puede dar es 100", 2.5f);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("A taxa de bits mais baixa que você pode fornecer é 100", 2.5f);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("あなたが与えることができる最低のビットレートは100です", 2.5f);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Najniższa przepływność, jaką możesz podać, to 100", 2.5f);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Самый низкий битрейт, который вы можете дать - 100", 2.5f);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Verebileceğiniz en düşük bit hızı 100", 2.5f);
                }
            }
        }

        // This sound and the achievement checks below run on every click, including clicks that
        // failed a check or came while already live.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
        
        // Each achievement block runs only when its threshold is reached, and only when
        // GetAchievement succeeds and reports the achievement as not yet earned.
        bool achievementTaken1;
        if(BlenderShowAds.Instance.totalSubs >= 1000)
        {
            // GetAchievement returns whether the lookup worked and writes the earned state to the
            // out value; both must line up before SetAchievement is called.
            if(Steamworks.SteamUserStats.GetAchievement("achievement_08", out achievementTaken1) && achievementTaken1 == false)
            {
                Steamworks.SteamUserStats.SetAchievement("achievement_08");
                // StoreStats commits the newly set achievement.
                Steamworks.SteamUserStats.StoreStats();
            }
        }
        
        // Follower threshold of 1000 for this achievement.
        bool achievementTaken2;
        if(BlenderShowAds.Instance.totalFollowers >= 1000)
        {
            if(Steamworks.SteamUserStats.GetAchievement("achievement_09", out achievementTaken2) && achievementTaken2 == false)
            {
                Steamworks.SteamUserStats.SetAchievement("achievement_09");
                Steamworks.SteamUserStats.StoreStats();
            }   
        }

        // Follower threshold of 100000; with that many followers the 1000-follower achievement
        // above qualifies too.
        bool achievementTaken3;
        if(BlenderShowAds.Instance.totalFollowers >= 100000)
        {
            if(Steamworks.SteamUserStats.GetAchievement("achievement_14", out achievementTaken3) && achievementTaken3 == false)
            {
                Steamworks.SteamUserStats.SetAchievement("achievement_14");
                Steamworks.SteamUserStats.StoreStats();
            }   
        }
}
    
    /// <summary>
    /// Ends a live stream: hides the stream camera, clears the live flag, cancels the dropped-frame
    /// coroutine and, if the save toggle is on, asks VideoSavedManager for a video. Update then
    /// switches the UI to the closed state on the next frame. Update also calls this when energy
    /// runs low, so that path also plays the click sound and checks achievements.
    /// </summary>
    public void StopStream()
    {
        // Teardown only runs if a stream is live; otherwise only the sound and achievement checks
        // happen.
        if(streamisStart)
        {
            // Hides the stream camera that StartStream turned on.
            streamCamera.SetActive(false);

            streamisStart = false;
            
            // routine is null if no DroppedFrames coroutine has been started yet, so the check
            // avoids stopping a null coroutine.
            if(routine != null)
                StopCoroutine(routine);


            // The video gets the typed stream name, the displayed time text and
            // streamStats.streamHour, read at the moment the stream stops.
            if(saveVideoToggle.isOn) 
            {
                VideoSavedManager.Instance.GenerateVideo(streamNameInput.text, streamStats.streamTimeTxt.text, streamStats.streamHour);
            }
        }

        // Played on every call, including the one Update makes when energy drops to 4 or below.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
        
        // Same three achievement checks and thresholds as at the end of StartStream.
        bool achievementTaken1;
        if(BlenderShowAds.Instance.totalSubs >= 1000)
        {
            if(Steamworks.SteamUserStats.GetAchievement("achievement_08", out achievementTaken1) && achievementTaken1 == false)
            {
                Steamworks.SteamUserStats.SetAchievement("achievement_08");
                Steamworks.SteamUserStats.StoreStats();
            }
        }
        
        bool achievementTaken2;
        if(BlenderShowAds.Instance.totalFollowers >= 1000)
        {
            if(Steamworks.SteamUserStats.GetAchievement("achievement_09", out achievementTaken2) && achievementTaken2 == false)
            {
                Steamworks.SteamUserStats.SetAchievement("achievement_09");
                Steamworks.SteamUserStats.StoreStats();
            }   
        }

        bool achievementTaken3;
        if(BlenderShowAds.Instance.totalFollowers >= 100000)
        {
            if(Steamworks.SteamUserStats.GetAchievement("achievement_14", out achievementTaken3) && achievementTaken3 == false)
            {
                Steamworks.SteamUserStats.SetAchievement("achievement_14");
                Steamworks.SteamUserStats.StoreStats();
            }   
        }
    }

    /// <summary>
    /// Waits a random 1 to 3 seconds, writes one dropped-frame reading from the current diff, then
    /// clears frames so Update starts the next one. While live this gives a new reading every 1–3
    /// seconds.
    /// </summary>
    IEnumerator DroppedFrames()
    {
        // diff is read after the wait, so the reading reflects the bitrate at the end of the
        // delay, not at the start.
        yield return new WaitForSeconds(Random.Range(1f, 3f));

        // These two branches together cover every diff above -10; entering the recommended bitrate
        // or more shows zero drops.
        if(diff <= 10 && diff > -10)
        {
            droppedFrames.text = "0(%0)";
        }
        else if(diff > 10)
        {
            droppedFrames.text = "0(%0)";
        }
        else if(diff >= -300)
        {
            // Integer Random.Range excludes its upper bound, so this band shows 100–499 frames and
            // 10–19 percent. For example, a diff of -200 lands here.
            droppedFrames.text = "" + Random.Range(100, 500) + "(" + "%" + Random.Range(10, 20) + ")";
        }
        else if(diff > -700)
        {
            droppedFrames.text = "" + Random.Range(500, 1500) + "(" + "%" + Random.Range(20, 35) + ")";
        }
        else if(diff > -1300)
        {
            droppedFrames.text = "" + Random.Range(1500, 3000) + "(" + "%" + Random.Range(35, 60) + ")";
        }
        else if(diff > -3000)
        {
            droppedFrames.text = "" + Random.Range(3000, 5000) + "(" + "%" + Random.Range(60, 85) + ")";
        }
        else if(diff > -4000)
        {
            droppedFrames.text = "" + Random.Range(5000, 8000) + "(" + "%" + Random.Range(85, 100) + ")";
        }
        else
        {
             droppedFrames.text = "" + Random.Range(7000, 10000) + "(" + "%" + Random.Range(90, 100) + ")";
        }

        // Clearing the guard is the last step, so Update cannot start a second coroutine while
        // this one is waiting.
        frames = false;
    }

    /// <summary>
    /// Switches the webcam from the small image to the fullscreen view, but only if the small image
    /// is currently shown.
    /// </summary>
    public void SetFullscreenCamera()
    {
        if(WebcamImage.activeInHierarchy)
        {
            fullscreenCameraObj.SetActive(true);
            WebcamImage.SetActive(false);

            // Moving it to the last sibling makes the UI draw it over its siblings.
            fullscreenCameraObj.transform.SetAsLastSibling();

        }

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Closes the fullscreen view and brings the small webcam image back only if the webcam toggle
    /// is still on.
    /// </summary>
    public void SetNormalCamera()
    {
        // With the toggle off, the small image stays hidden, which matches what Update does.
        if(webCamToggle.isOn)
        {
            WebcamImage.SetActive(true);
        }

        fullscreenCameraObj.SetActive(false);

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Shows a localized "not ready" tip; it changes no state. Update also resets the category
    /// dropdown when an index above 1 is selected.
    /// </summary>
    public void AsmrOrCreativeSelected()
    {
        if(PlayerPrefs.GetString("language") == "english")
        {
            WarningTipManager.Instance.ShowWarning("Not ready now! Soon!", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            WarningTipManager.Instance.ShowWarning("现在还没准备好！ 不久！", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            WarningTipManager.Instance.ShowWarning("Pas prêt maintenant! Bientôt!", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            WarningTipManager.Instance.ShowWarning("Jetzt noch nicht fertig! Demnächst!", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            WarningTipManager.Instance.ShowWarning("No estás listo ahora! ¡Pronto!", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            WarningTipManager.Instance.ShowWarning("Não está pronto agora! Em breve!", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            WarningTipManager.Instance.ShowWarning("まだ準備ができていません！ まもなく！", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            WarningTipManager.Instance.ShowWarning("Nie jest teraz gotowy! Wkrótce!", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            WarningTipManager.Instance.ShowWarning("Не готов сейчас! Скоро!", 1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            WarningTipManager.Instance.ShowWarning("Şimdi hazır değil! Yakında!", 1.5f);
        }
}

    /// <summary>
    /// Per-frame driver. It limits the category dropdown, mirrors the stream name, runs the webcam
    /// feed, applies the live or closed UI state, and while live it caps the bitrate, colors the
    /// drop indicator, starts dropped-frame readings, drains energy and auto-stops when energy is
    /// low. It then gates the approve button and rebuilds the recommended bitrate.
    /// </summary>
    void Update()
    {
        // Only the first two categories (indices 0 and 1) can stay selected; any higher pick is
        // reset to item 0.
        if(startCategory.selectedItemIndex > 1)
        {
            startCategory.selectedItemIndex = 0;
            // The shown text and icon are set along with the index so the dropdown displays item 0
            // after the reset.
            startCategory.selectedText.text = startCategory.dropdownItems[0].itemName;
            startCategory.selectedImage.sprite = startCategory.dropdownItems[0].itemIcon;
        }

        // Copied every frame, so the label always matches the input field.
        streamNameTxt.text = streamNameInput.text;
        
        // The webcam state is recomputed every frame from the toggle and the current table, so
        // changing tables or removing the webcam takes effect on the next frame.
        if(webCamToggle.isOn)
        {
            // The webcam is taken from the current table each frame, so myWebCamera follows
            // whichever table is current.
            if(computerPanel.currentTable._webcam != null)
            {
                WebcamImage.SetActive(true);

                myWebCamera = computerPanel.currentTable._webcam;

                // Sends that camera's output to the shared render texture shown by WebcamImage.
                myWebCamera.myCam.targetTexture = webCamRenderTexture;

                myWebCamera.myCam.gameObject.SetActive(true);
            }
            else
            {
                // Turning the toggle off here means the warning and close animation play once; on
                // the next frame the else branch runs instead.
                webCamToggle.isOn = false;
                WebcamImage.SetActive(false);
                fullscreenCameraObj.SetActive(false);

                if(PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("Camera not found", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("找不到相机", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Caméra introuvable", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Kamera nicht gefunden", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("Cámara no encontrada", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Câmera não encontrada", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("カメラが見つかりません", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Nie znaleziono kamery", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Камера не найдена", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Kamera bulunamadı", 1.5f);
                }

                // Plays the toggle's close animation to match the toggle being forced off.
                webcamToggleAnim.ToogleCloseAnim();

                // Turns off the camera that was feeding the texture, if one was active, and drops
                // the reference.
                if(myWebCamera != null)
                {
                    myWebCamera.myCam.gameObject.SetActive(false);
                    myWebCamera = null;
                }
            }
        }
        else
        {
            // With the toggle off, both webcam views are hidden and any active webcam camera is
            // turned off and released.
            WebcamImage.SetActive(false);
            fullscreenCameraObj.SetActive(false);

            if(myWebCamera != null)
            {
                myWebCamera.myCam.gameObject.SetActive(false);
                myWebCamera = null;
            }
        }

        // Live-state visuals are set again every frame here; StartStream and StopStream only flip
        // the flag.
        if(streamisStart)
        {
            // Covers the save-video setting so it cannot be changed mid-stream.
            saveStreamBlocked.SetActive(true);
            streamClosedBlackImage.SetActive(false);

            liveObj.SetActive(true);

            startStreamButton.SetActive(false);
            stopStreamButton.SetActive(true);

            // If the text does not parse, bit stays 0, so diff becomes -recommendedBitrate and the
            // indicator shows the worst band that value reaches.
            float.TryParse(bitrateInputField.text, out float bit);

            // Caps the bitrate at upload speed times 1000 and writes the cap back into the field.
            // For example, an upload speed of 5 caps an entered 8000 at 5000.
            if(bit > internetManager.currenUploadSpeed*1000)
            {
                bit = internetManager.currenUploadSpeed*1000;
                bitrateInputField.text = bit.ToString();
            }

            // recommendedBitrate here is the value from the previous frame's SetRecomendedBitrate
            // call at the end of Update. Example: 1500 quality + 1500 fps + 900 webcam = 3900
            // recommended; entering 3000 gives diff -900, which falls in the "> -1300" band and
            // picks highDropColor.
            diff = bit - recommendedBitrate;

            // Same thresholds as DroppedFrames, so the color and the frame readout always describe
            // the same band; every diff of -1300 or less uses veryHighDropColor.
            if(diff <= 10 && diff > -10)
            {
                dropImage.color = noDropColor;
            }
            else if(diff > 10)
            {
                dropImage.color = noDropColor;
            }
            else if(diff >= -300)
            {
               dropImage.color = smallDropColor;
            }
            else if(diff > -700)
            {
                dropImage.color = normalDropColor;
            }
            else if(diff > -1300)
            {
                dropImage.color = highDropColor;
            }
            else if(diff > -3000)
            {
                dropImage.color = veryHighDropColor;
            }
            else if(diff > -4000)
            {
                dropImage.color = veryHighDropColor;
            }
            else
            {
                dropImage.color = veryHighDropColor;
            }


            // Starts a new reading only when no DroppedFrames coroutine is waiting; the coroutine
            // clears frames when done.
            if(!frames)
            {
                frames = true;
                routine = StartCoroutine(DroppedFrames()); 
            }
           


            // Any one bad stat picks the 1.6× drain, checked in order: heat 22 or below, heat 27
            // or above, hunger 25 or below, hygiene 25 or below, toilet 75 or above. Several bad
            // stats do not stack. Example: energyMinusCounter 0.5 with heat 30 drains 0.8 energy
            // per second.
            if(playerStats.heat <= 22)
            {
                 playerStats.energy -= energyMinusCounter*Time.deltaTime*1.6f;
            }
            else if(playerStats.heat >= 27)
            {
                 playerStats.energy -= energyMinusCounter*Time.deltaTime*1.6f;
            }
            else if(playerStats.hunger <= 25)
            {
                 playerStats.energy -= energyMinusCounter*Time.deltaTime*1.6f;
            }
            else if(playerStats.hygiene <= 25)
            {
                 playerStats.energy -= energyMinusCounter*Time.deltaTime*1.6f;
            }
            else if(playerStats.toilet >= 75)
            {
                 playerStats.energy -= energyMinusCounter*Time.deltaTime*1.6f;
            }
            else
            {
                // Normal drain, when heat is between 22 and 27 (exclusive) and the other stats are
                // in range.
                playerStats.energy -= energyMinusCounter*Time.deltaTime;
            }

            // Threshold for the automatic stop; StopStream clears streamisStart, so this block
            // runs only once per stream.
            if(playerStats.energy <= 4)
            {
                // Stopping first means the next frame shows the closed state, then the character
                // message is raised below.
                StopStream();

                if(PlayerPrefs.GetString("language") == "english")
                {
                    CharacterInfo.Instance.Generate("I closed the stream. Because I was so tired");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    CharacterInfo.Instance.Generate("我关闭了流。 因为我好累");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    CharacterInfo.Instance.Generate("J'ai fermé le flux. Parce que j'étais si fatigué");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    CharacterInfo.Instance.Generate("Ich habe den Strom geschlossen. Weil ich so müde war");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    CharacterInfo.Instance.Generate("Cerré el arroyo. Porque estaba tan cansada");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    CharacterInfo.Instance.Generate("Fechei o fluxo. Porque eu estava tão cansada");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    CharacterInfo.Instance.Generate("ストリームを閉じました。 疲れたから");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    CharacterInfo.Instance.Generate("Zamknąłem strumień. Ponieważ byłem taki zmęczony");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    CharacterInfo.Instance.Generate("Я закрыл поток. Потому что я так устал");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    CharacterInfo.Instance.Generate("Yayını kapattım. Çünkü çok yorgundum");
                }

                // Hides the stream hover info after the automatic stop.
                streamHoverInfo.SetActive(false);
            }
        }
        else
        {
            // Closed-state visuals, reapplied every frame while not live.
            streamClosedBlackImage.SetActive(true);

            liveObj.SetActive(false);

            startStreamButton.SetActive(true);
            stopStreamButton.SetActive(false);

            // The dropped-frame label is reused for a localized "stream closed" text; it is left
            // unchanged for an unlisted language.
            if(PlayerPrefs.GetString("language") == "english")
            {
                droppedFrames.text = "Stream Closed";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                droppedFrames.text = "流关闭";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                droppedFrames.text = "Flux fermé";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                droppedFrames.text = "Strom geschlossen";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                droppedFrames.text = "Corriente cerrada";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                droppedFrames.text = "Fluxo fechado";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                droppedFrames.text = "ストリームを閉じました";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                droppedFrames.text = "Strumień zamknięty";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                droppedFrames.text = "Поток закрыт";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                droppedFrames.text = "Yayın Kapalı";
            } 

            // Unblocks the save-video setting once the stream is closed.
            saveStreamBlocked.SetActive(false);
        }

        // The approve button is enabled only when exactly four characters are entered, so
        // ApproveButton is only clickable with a four-character key.
        if(inputField.text.Length == 4)
        {
            approveBtn.interactable = true;
        }
        else
        {
             approveBtn.interactable = false;
        }

        // Shows the value from the previous SetRecomendedBitrate call, since the recompute happens
        // on the next line.
        recommendedBitrateTxt.text = recommendedBitrate.ToString();

        // Called last, so dropdown and toggle changes affect diff and the displayed recommendation
        // from the next frame.
        SetRecomendedBitrate();
    
    }

    /// <summary>
    /// Runs when the blocking overlay is clicked during a stream; it only shows a localized warning
    /// and plays the click sound.
    /// </summary>
    public void SaveStreamBlockedButton()
    {
        if(PlayerPrefs.GetString("language") == "english")
        {
            WarningTipManager.Instance.ShowWarning("This setting cannot be changed while stream is on",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            WarningTipManager.Instance.ShowWarning("流打开时无法更改此设置",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            WarningTipManager.Instance.ShowWarning("Ce paramètre ne peut pas être modifié lorsque le flux est activé",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            WarningTipManager.Instance.ShowWarning("Diese Einstellung kann nicht geändert werden, während der Stream eingeschaltet ist",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            WarningTipManager.Instance.ShowWarning("Esta configuración no se puede cambiar mientras la transmisión está activada",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            WarningTipManager.Instance.ShowWarning("Esta configuração não pode ser alterada enquanto o fluxo estiver ativado",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            WarningTipManager.Instance.ShowWarning("ストリームがオンの間は、この設定を変更できません",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            WarningTipManager.Instance.ShowWarning("Tego ustawienia nie można zmienić, gdy strumień jest włączony",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            WarningTipManager.Instance.ShowWarning("Этот параметр не может быть изменен, когда поток включен",1.5f);
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            WarningTipManager.Instance.ShowWarning("Yayın açıkken bu ayar değiştirilemez",1.5f);
        }

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Builds recommendedBitrate and streamValue from scratch. Quality adds 400–30000 and 1–8, fps
    /// adds 300–7000 and 1–4, and the webcam (900) and save-video (600) toggles add bitrate only.
    /// Example: quality index 2, fps index 1 and webcam on give 1500+1500+900 = 3900 bitrate and
    /// 3+2 = 5 value.
    /// </summary>
    public void SetRecomendedBitrate()
    {
        // Both totals are reset because Update calls this every frame; without the reset they
        // would grow each frame.
        recommendedBitrate = 0;
        streamValue = 0;


        //QUALITY
         if(streamQuality.selectedItemIndex == 0)
        {
            // Lowest quality choice; each higher index adds a larger fixed amount and one more
            // step of streamValue.
            recommendedBitrate += 400;
            streamValue += 1;
        }
        else if(streamQuality.selectedItemIndex == 1)
        {
            recommendedBitrate += 800;
            streamValue += 2;
        }
        else if(streamQuality.selectedItemIndex == 2)
        {
            recommendedBitrate += 1500;
            streamValue += 3;
        }
        else if(streamQuality.selectedItemIndex == 3)
        {
            recommendedBitrate += 2400;
            streamValue += 4;
        }
        else if(streamQuality.selectedItemIndex == 4)
        {
            recommendedBitrate += 3200;
            streamValue += 5;
        }
        else if(streamQuality.selectedItemIndex == 5)
        {
            recommendedBitrate += 5000;
            streamValue += 6;
        }
        else if(streamQuality.selectedItemIndex == 6)
        {
            recommendedBitrate += 13000;
            streamValue += 7;
        }
        else if(streamQuality.selectedItemIndex == 7)
        {
            recommendedBitrate += 30000;
            streamValue += 8;
        }

        // FPS
        if(streamFps.selectedItemIndex == 0)
        {
            // Lowest fps choice; an fps index outside 0–3 leaves both totals unchanged.
            recommendedBitrate += 300;
            streamValue += 1;
        }
        else if(streamFps.selectedItemIndex == 1)
        {
            recommendedBitrate += 1500;
            streamValue += 2;
        }
        else if(streamFps.selectedItemIndex == 2)
        {
           recommendedBitrate += 4000;
           streamValue += 3;
        }
        else if(streamFps.selectedItemIndex == 3)
        {
           recommendedBitrate += 7000;
           streamValue += 4;
        }

        // The webcam adds 900 to the recommendation but does not change streamValue.
        if(webCamToggle.isOn)
        {
            recommendedBitrate += 900;
        }

        // Saving the video adds 600 to the recommendation, also without changing streamValue.
        if(saveVideoToggle.isOn)
        {
            recommendedBitrate += 600;
        }



    }
}
