/*
 * Drives the main menu. Start settles the language: it keeps the stored key, or maps Steam's
 * current game language to one of ten keys. It then selects the matching toggle and refreshes
 * every registered localized label. It also restores or seeds the menu volume. Each value is
 * mirrored into the Settings object, because starting a new game wipes all PlayerPrefs and writes
 * those settings back from it. Update enables the load button only while a save is flagged. The
 * remaining public methods are UI callbacks for panels, quitting, language toggles and gender
 * choice.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks;

public class MenuGameManager : MonoBehaviour
{
    public GameObject editCharacterCamera;
    public GameObject MenuCamera;
    public GameObject editCharacterCanvas;
    public Animator optionsPanelAnim;
    public Animator areYouSureQuitPanel;
    public Animator areYouSureNewGamePanel;
    public Toggle englishToggle;
    public Toggle chineseToggle;
    public Toggle frenchToggle;
    public Toggle germanToggle;
    public Toggle spanishToggle;
    public Toggle portugueseToggle;
    public Toggle japaneseToggle;
    public Toggle polishToggle;
    public Toggle russianToggle;
    public Toggle turkishToggle;
    /// <summary>
    /// Mirror of the "language" PlayerPrefs key, updated each time the key is written here.
    /// </summary>
    public string language;
    public Slider mainMenuVolumeSlider;
    public AudioSource mySource;
    public Settings settings;
    public Button loadGameBtn;
    /// <summary>
    /// Labels refreshed after every language change; each reads the key itself, so the key must be
    /// written before they refresh.
    /// </summary>
    public LanguageText[] allLanguage;
    public LanguageTextMeshPro[] allLanguage2;

    /// <summary>
    /// Raw Steam language name, filled only when no language was stored.
    /// </summary>
    public string currentLanguage;

    void Start()
    {
        // Restores normal time, which Invoke delays and animator timing use.
        Time.timeScale = 1;

        language = PlayerPrefs.GetString("language");
        // Kept in step with PlayerPrefs because StartNewGame restores the language from settings
        // after wiping everything.
        settings.gameLanguage = language;

        if (string.IsNullOrEmpty(language))
        {
            // Steam reports API language names such as "schinese", which do not all match the keys
            // the labels compare against.
            currentLanguage = SteamApps.GetCurrentGameLanguage();
            #region SET LANGUAGE

            if (currentLanguage == "english")
            {
                PlayerPrefs.SetString("language", "english");
            }
            else if (currentLanguage == "french")
            {
                PlayerPrefs.SetString("language", "french");
            }
            else if (currentLanguage == "german")
            {
                PlayerPrefs.SetString("language", "german");
            }
            else if (currentLanguage == "spanish")
            {
                PlayerPrefs.SetString("language", "spanish");
            }
            else if (currentLanguage == "schinese")
            {
                PlayerPrefs.SetString("language", "chinese");
            }
            else if (currentLanguage == "japanese")
            {
                PlayerPrefs.SetString("language", "japanese");
            }
            else if (currentLanguage == "polish")
            {
                PlayerPrefs.SetString("language", "polish");
            }
            else if (currentLanguage == "portuguese")
            {
                PlayerPrefs.SetString("language", "portuguese");
            }
            else if (currentLanguage == "russian")
            {
                PlayerPrefs.SetString("language", "russian");
            }
            else if (currentLanguage == "turkish")
            {
                PlayerPrefs.SetString("language", "turkish");
            }
            else
            {
                PlayerPrefs.SetString("language", "english");
            }

            #endregion
            language = PlayerPrefs.GetString("language");
            settings.gameLanguage = language;

        }



        // Selects the toggle matching language and refreshes labels. A value matching no toggle
        // selects none, but the labels still refresh.
        ToggleChanged(language);

        // On first run the slider's default volume is saved, so later sessions and Settings find a
        // value.
        if (PlayerPrefs.HasKey("mainmenuvolume"))
        {
            mySource.volume = PlayerPrefs.GetFloat("mainmenuvolume");
            mainMenuVolumeSlider.value = PlayerPrefs.GetFloat("mainmenuvolume");
            settings.mainMenuVolume = PlayerPrefs.GetFloat("mainmenuvolume");
        }
        else
        {
            PlayerPrefs.SetFloat("mainmenuvolume", mainMenuVolumeSlider.value);
            settings.mainMenuVolume = mainMenuVolumeSlider.value;
        }
    }

    void Update()
    {
        // Polled every frame, so the button follows changes to the save flag without a reload.
        if (PlayerPrefs.GetString("savedgamestatus") == "gameissaved")
        {
            loadGameBtn.interactable = true;
         
        }
        else
        {
            loadGameBtn.interactable = false;
        }
    }

    public void MainMenuSoundSlider()
    {
        mySource.volume = mainMenuVolumeSlider.value;
        PlayerPrefs.SetFloat("mainmenuvolume", mainMenuVolumeSlider.value);
        settings.mainMenuVolume = mainMenuVolumeSlider.value;
    }

    /// <summary>
    /// An existing save first asks for confirmation; AreYouSureNewGame then starts over.
    /// </summary>
    public void StartGame()
    {
        if (PlayerPrefs.GetString("savedgamestatus") == "gameissaved")
        {
            areYouSureNewGamePanel.SetBool("open", true);
        }
        else
        {
            StartNewGame();
        }

    }

    void StartNewGame()
    {
        // Wipes every key, including language, volume, quality and the save flag.
        // SaveGameCurrentSettings then restores the seven settings from the Settings object, so
        // only game data is lost.
        PlayerPrefs.DeleteAll();
        MenuCamera.SetActive(false);
        editCharacterCamera.SetActive(true);
        editCharacterCanvas.SetActive(true);

        SaveGameCurrentSettings();
    }


    /// <summary>
    /// Writes back only what Settings holds; any other key stays deleted.
    /// </summary>
    void SaveGameCurrentSettings()
    {
        PlayerPrefs.SetInt("setgamequality", settings.gameQualityIndex);
        PlayerPrefs.SetInt("resolutionIndex", settings.gameresoulitionIndex);
        PlayerPrefs.SetString("fullscreenstatus", settings.gamefullscreenstatus);
        PlayerPrefs.SetString("grassStatus", settings.gameGrassStatus);
        PlayerPrefs.SetString("language", settings.gameLanguage);
        PlayerPrefs.SetFloat("mainmenuvolume", settings.mainMenuVolume);
        PlayerPrefs.SetInt("antialiasing", settings.gameAntialisingValue);
    }

    public void AreYouSureNewGame()
    {
        StartNewGame();
    }

    public void CancelAreYouSureNewGame()
    {
        areYouSureNewGamePanel.SetBool("open", false);
    }

    public void BackButton()
    {
        editCharacterCamera.SetActive(false);
        MenuCamera.SetActive(true);
        editCharacterCanvas.SetActive(false);
    }

    public void OpenOptionsPanel()
    {
        optionsPanelAnim.SetBool("open", true);
    }



    public void CloseOptionsPanel()
    {
        optionsPanelAnim.SetBool("open", false);
    }

    public void QuitButton()
    {
        areYouSureQuitPanel.SetBool("open", true);
    }

    public void CanceQuitButton()
    {
        areYouSureQuitPanel.SetBool("open", false);
    }

    public void QuitComplete()
    {
        Application.Quit();
    }

    /// <summary>
    /// Checks every toggle in order, and each match overwrites the key. If several are on, the last
    /// one checked (turkish) wins; if none is on, the key stays as it was.
    /// </summary>
    public void ToggleChanged()
    {
        if (englishToggle.isOn)
        {
            PlayerPrefs.SetString("language", "english");
        }

        if (chineseToggle.isOn)
        {
            PlayerPrefs.SetString("language", "chinese");
        }

        if (frenchToggle.isOn)
        {
            PlayerPrefs.SetString("language", "french");
        }

        if (germanToggle.isOn)
        {
            PlayerPrefs.SetString("language", "german");
        }

        if (spanishToggle.isOn)
        {
            PlayerPrefs.SetString("language", "spanish");
        }

        if (portugueseToggle.isOn)
        {
            PlayerPrefs.SetString("language", "portuguese");
        }

        if (japaneseToggle.isOn)
        {
            PlayerPrefs.SetString("language", "japanese");
        }

        if (polishToggle.isOn)
        {
            PlayerPrefs.SetString("language", "polish");
        }

        if (russianToggle.isOn)
        {
            PlayerPrefs.SetString("language", "russian");
        }

        if (turkishToggle.isOn)
        {
            PlayerPrefs.SetString("language", "turkish");
        }

        language = PlayerPrefs.GetString("language");
        settings.gameLanguage = language;

        foreach (LanguageText lang in allLanguage)
        {
            lang.SetLanguage();
        }

        foreach (LanguageTextMeshPro lang in allLanguage2)
        {
            lang.SetLanguage();
        }
    }

    /// <summary>
    /// Only changes toggles and labels; it never writes the language key, so labels show whatever
    /// the key already holds.
    /// </summary>
    public void ToggleChanged(string language)
    {
        if (language == "english")
        {
            englishToggle.isOn = true;
        }

        if (language == "chinese")
        {
            chineseToggle.isOn = true;
        }

        if (language == "french")
        {
            frenchToggle.isOn = true;
        }

        if (language == "german")
        {
            germanToggle.isOn = true;
        }

        if (language == "spanish")
        {
            spanishToggle.isOn = true;
        }

        if (language == "portuguese")
        {
            portugueseToggle.isOn = true;
        }

        if (language == "japanese")
        {
            japaneseToggle.isOn = true;
        }

        if (language == "polish")
        {
            polishToggle.isOn = true;
        }

        if (language == "russian")
        {
            russianToggle.isOn = true;
        }

        if (language == "turkish")
        {
            turkishToggle.isOn = true;
        }

        foreach (LanguageText lang in allLanguage)
        {
            lang.SetLanguage();
        }

        foreach (LanguageTextMeshPro lang in allLanguage2)
        {
            lang.SetLanguage();
        }

    }

    /// <summary>
    /// Stored values differ in case ("woman", "Male"); any reader of playergender must match them
    /// exactly.
    /// </summary>
    public void SetWoman()
    {
        PlayerPrefs.SetString("playergender", "woman");

    }

    public void SetMale()
    {
        PlayerPrefs.SetString("playergender", "Male");
    }
}
