/*
 * Drives a settings menu: each UI callback applies a graphics, display, grass or input-inversion
 * choice, persists it to PlayerPrefs and mirrors it in a public field. Start fills the resolution
 * dropdown from the screen's supported modes. It then restores the saved resolution, quality,
 * fullscreen, grass and antialiasing choices, using memory-based quality defaults when no quality
 * is stored. Inversion and antialiasing flags are stored as 10 or 0 and read back as on above a
 * small threshold.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using VHS;

public class Settings : MonoBehaviour
{
    public Dropdown resolutionDropdown;
    public Dropdown qualityDropdown;
    public Toggle fullscreenToggle;
    public Toggle removeGrassToggle;

    public Toggle invertVerticalBool;
    public Toggle invertHorizontalBool;

    public Toggle antialisingToggle;
    /// <summary>
    /// Filled only in Start, and SetResolution indexes into it, so resolution changes work only
    /// after Start has run.
    /// </summary>
    Resolution[] resolutions;

    public int gameQualityIndex;
    public int gameresoulitionIndex;
    public string gamefullscreenstatus;
    public string gameGrassStatus;
    public string gameLanguage;
    public float mainMenuVolume;
    //antilising
    public int gameAntialisingValue;

    public string testStr;

    public InputHandler inputHandler;

    public bool isMainMenu;


    public void SetQuality(int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
        PlayerPrefs.SetInt("setgamequality", qualityIndex);
        gameQualityIndex = qualityIndex;
    }

    public void SetFullscreen(bool isFullScreen)
    {
        Screen.fullScreen = isFullScreen;

        // Start only checks for "nofullscreen"; any other stored string leaves fullscreen as it
        // is.
        string fullScreenSTR = isFullScreen ? "fullscreenokay" : "nofullscreen";

        PlayerPrefs.SetString("fullscreenstatus", fullScreenSTR);
        gamefullscreenstatus = fullScreenSTR;

    }

    public void SetAntiAlising(bool antialiasing)
    {
        if (antialiasing) {
            PlayerPrefs.SetInt("antialiasing", 10);
        }
        else
        {
            PlayerPrefs.SetInt("antialiasing", 0);
        }
        // Reads back the value just written, so the field always ends up as 10 or 0.
        gameAntialisingValue = PlayerPrefs.GetInt("antialiasing");
    }
    
    public void SetResolution(int resolutionIndex)
    {
        // The index must be within resolutions; dropdown entries are added in the same order as
        // this array, so a dropdown index maps directly onto it.
        Resolution resolution = resolutions[resolutionIndex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);

        PlayerPrefs.SetInt("resolutionIndex", resolutionIndex);
        gameresoulitionIndex = resolutionIndex;
    }

    public void RemoveAllGrass(bool removeGrass)
    {
        string removeGrassSTR = removeGrass ? "removegrass" : "noremovegrass";
        PlayerPrefs.SetString("grassStatus", removeGrassSTR);
        gameGrassStatus = removeGrassSTR;

    }


    public void InvertVertical(bool invert)
    {
        if (invert) {
            PlayerPrefs.SetInt("invertvertical",10);

        }
        else
        {
            PlayerPrefs.SetInt("invertvertical",0);
        }
        // Runs after the flag is stored, so the input handler is called with the new value already
        // in PlayerPrefs.
        inputHandler.SetInput();
    }

    public void InvertHorizontal(bool invert)
    {
        if (invert)
        {
            PlayerPrefs.SetInt("inverthorizontal", 10);

        }
        else
        {
            PlayerPrefs.SetInt("inverthorizontal", 0);
        }
        inputHandler.SetInput();
    }

    public void SetInvertUI()
    {
        // Anything above 5 counts as on, which covers the stored 10. This only switches toggles on
        // and never turns them off.
        if (PlayerPrefs.GetInt("invertvertical") > 5)
        {
            invertVerticalBool.isOn = true;
        }
        if (PlayerPrefs.GetInt("inverthorizontal") > 5) {
            invertHorizontalBool.isOn = true;
        }
    }
    
    void Start()
    {
        resolutions = Screen.resolutions;
        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();
        int currentResolutionIndex = 0;

        for (int i = 0;i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + " X " + resolutions[i].height + " - " + resolutions[i].refreshRate + "hz";
            options.Add(option);

            // Matches width and height but not refresh rate, so with 1920x1080 listed at 60 and
            // 144 Hz the later entry's index wins.
            if (resolutions[i].width == Screen.currentResolution.width)
            {
                if (resolutions[i].height == Screen.currentResolution.height) {
                    currentResolutionIndex = i;
                }
            }
        }
        resolutionDropdown.AddOptions(options);
        
        // A saved index outside the current mode list, for example after a monitor change, is
        // replaced by the detected current resolution, which is stored but not applied.
        if (PlayerPrefs.HasKey("resolutionIndex") && PlayerPrefs.GetInt("resolutionIndex") >= 0 && PlayerPrefs.GetInt("resolutionIndex") < resolutions.Length)
        {
            SetResolution(PlayerPrefs.GetInt("resolutionIndex"));
            currentResolutionIndex = PlayerPrefs.GetInt("resolutionIndex");
        }
        else
        {
            PlayerPrefs.SetInt("resolutionIndex", currentResolutionIndex);
            gameresoulitionIndex = currentResolutionIndex;
        }
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
        

        //quality index
        //______________________________________________
        if (PlayerPrefs.HasKey("setgamequality"))
        {
            // The saved level is applied and the dropdown is synced to it.
            SetQuality(PlayerPrefs.GetInt("setgamequality"));

            qualityDropdown.value = PlayerPrefs.GetInt("setgamequality");
            qualityDropdown.RefreshShownValue();
            gameQualityIndex = PlayerPrefs.GetInt("setgamequality");

        }
        else if (SystemInfo.systemMemorySize >= 7999)
        {
            // With 7999 MB or more of memory, the dropdown's existing value is kept and saved as
            // the quality level.
            PlayerPrefs.SetInt("setgamequality",qualityDropdown.value);
            gameQualityIndex = qualityDropdown.value;

        }
        else if (SystemInfo.systemMemorySize >= 5000) {
            // SetQuality also writes the key, so on later runs the first branch restores level 0
            // and skips this check.
            SetQuality(0);
            qualityDropdown.value = 0;
        }
        else
        {
            // Below 5000 MB, grass removal is also saved on top of the lowest quality level.
            SetQuality(0);
            qualityDropdown.value = 0;
            RemoveAllGrass(true);

        }


        //fullscreen ayari
        //______________________________________________
        if (PlayerPrefs.HasKey("fullscreenstatus") && PlayerPrefs.GetString("fullscreenstatus") == "nofullscreen")
        {
            // Only an explicit "nofullscreen" is acted on; otherwise the screen and toggle keep
            // their current state.
            SetFullscreen(false);
            fullscreenToggle.isOn = false;

            gamefullscreenstatus = "nofullscreen";
        }


        //grass ayari
        //______________________________________________
        if (PlayerPrefs.HasKey("grassStatus") && PlayerPrefs.GetString("grassStatus") == "removegrass")
        {
            // Only the toggle and field are updated here; RemoveAllGrass is not called.
            removeGrassToggle.isOn = true;
            gameGrassStatus = "removegrass";
        }

        //antilising ayari
        //______________________________________________
        if (isMainMenu && PlayerPrefs.HasKey("antialiasing")) {

            // Checked only in the main menu; any stored value of 2 or more counts as enabled.
            if (PlayerPrefs.GetInt("antialiasing") >= 2) {
                antialisingToggle.isOn = true;
                gameAntialisingValue = PlayerPrefs.GetInt("antialiasing");
            }
            else {
                antialisingToggle.isOn = false;
                gameAntialisingValue = 0;
            }
        }

    }

    
}
