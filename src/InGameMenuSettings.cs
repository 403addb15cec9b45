/*
 * Drives the in-game settings menu. UI callbacks apply sensitivity, volume, motion blur, bloom,
 * antialiasing, post-processing, frame-rate cap and grass removal, and each one also writes its
 * value to PlayerPrefs. FirstWork reads those saved keys back and reapplies them through the same
 * setter methods while moving the matching UI controls. Boolean options are stored as 10 for on
 * and 0 for off and are read back with a >= 2 test. The main-menu button only opens a confirmation
 * panel; ConfirmMainMenu is what loads the customization scene.
 */
using UnityEngine;
using UnityEngine.UI;
using VHS;
using UnityEngine.Audio;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;


public class InGameMenuSettings : MonoBehaviour
{
    public GameObject areYouSurePanel;
    public TerrainOptimizer terrainOptimizer;
    public CameraController cameraController;
    public Slider sensivitiySlider;
    public Slider volumeSlider;
    public AudioMixer myMixer;
    public LB_LightingProfile pppVolume;
    public Toggle motionBlurToggle;
    public Toggle bloomToggle;
    public Toggle postProcessToggle;
    public Dropdown vsyncDropdown;
    public PostProcessVolume pp;
    public LB_LightingBoxHelper lightingBox;
    public Texture2D dirtTexture;
    public AmplifyOcclusionBase[] ampliyfOcclusions;
    public CTAA_PC[] ctaaAntiAllising;
    /// <summary>
    /// Each block runs only when its key exists, so on a first launch the scene's current values
    /// stay, except volume, which falls back to -8 on the mixer's exposed volume parameter.
    /// </summary>
    public void FirstWork()
    {
        if (PlayerPrefs.HasKey("ingamesens"))
        {
            cameraController.sensSettings = PlayerPrefs.GetFloat("ingamesens");
            sensivitiySlider.value = PlayerPrefs.GetFloat("ingamesens");
        }
        if (PlayerPrefs.HasKey("generalmixervolume"))
        {
            myMixer.SetFloat("volume", PlayerPrefs.GetFloat("generalmixervolume"));
            volumeSlider.value = PlayerPrefs.GetFloat("generalmixervolume");
        }
        else
        {
            myMixer.SetFloat("volume", -8);   
        }
        if (PlayerPrefs.HasKey("motionblur"))
        {
            // Saved values are 10 or 0, so >= 2 separates them; calling MotionBlur here also
            // writes the same value back to PlayerPrefs.
            if (PlayerPrefs.GetInt("motionblur")>=2)
            {
                MotionBlur(true);
                motionBlurToggle.isOn = true;
            }
            else
            {
                MotionBlur(false);
                motionBlurToggle.isOn = false;
            }
        }
        if (PlayerPrefs.HasKey("bloom"))
        {
            if (PlayerPrefs.GetInt("bloom") >= 2)
            {
                Bloom(true);
                bloomToggle.isOn = true;
            }
            else
            {
                Bloom(false);
                bloomToggle.isOn = false;
            }
        }
        // No antialiasing toggle is referenced here, so only the CTAA components are switched.
        if (PlayerPrefs.HasKey("antialiasing"))
        {
            if (PlayerPrefs.GetInt("antialiasing") >= 2)
            {
                Antialising(true);
            }
            else
            {
                Antialising(false);
            }
        }
        if (PlayerPrefs.HasKey("postprocess"))
        {
            if (PlayerPrefs.GetInt("postprocess") >= 2)
            {
                PostProcess(true);
                postProcessToggle.isOn = true;
            }
            else
            {
                PostProcess(false);
                postProcessToggle.isOn = false;
            }
        }
        if (PlayerPrefs.HasKey("vsyncrate"))
        {
            Application.targetFrameRate = PlayerPrefs.GetInt("vsyncrate");
            // Read only inside the vsyncrate check, because VSYNCSET writes both keys together;
            // RefreshShownValue makes the dropdown caption match the restored index.
            vsyncDropdown.value = PlayerPrefs.GetInt("vsyncdropdownvalue");
            vsyncDropdown.RefreshShownValue();
        }
    }
    /// <summary>
    /// Reapplies the saved antialiasing choice on its own; with no saved key, the CTAA components
    /// keep their current enabled state.
    /// </summary>
    public void CheckAntialising()
    {
        
        if (PlayerPrefs.HasKey("antialiasing"))
        {
            if (PlayerPrefs.GetInt("antialiasing") >= 2)
            {
                Antialising(true); 
            }
            else
            {
                Antialising(false);
            }
        }
    }
    /// <summary>
    /// Updates both the lighting profile flag and the live lighting helper, then saves 10 or 0
    /// under motionblur for FirstWork.
    /// </summary>
    public void MotionBlur(bool enable)
    {
        if (enable)
        {
            PlayerPrefs.SetInt("motionblur", 10);
            pppVolume.MotionBlur_Enabled = true;
            lightingBox.Update_MotionBlur(true);
       } 
        else
        {
            PlayerPrefs.SetInt("motionblur", 0);
            pppVolume.MotionBlur_Enabled = false;
            lightingBox.Update_MotionBlur(false);
        }
    }
    public void Bloom(bool enable)
    {
        if (enable)
        {
            PlayerPrefs.SetInt("bloom", 10);
            pppVolume.Bloom_Enabled = true;
            // Both branches pass the same bloom parameters; only the enable flag differs.
            lightingBox.Update_Bloom(true, 1.57f, 1.52f, Color.white, dirtTexture, 0, false, 0);
        }
        else
        {
            PlayerPrefs.SetInt("bloom", 0);
            pppVolume.Bloom_Enabled = false;
            lightingBox.Update_Bloom(false, 1.57f, 1.52f, Color.white, dirtTexture,0, false,0);
        }
    }
    /// <summary>
    /// Switches the PostProcessVolume component and every AmplifyOcclusionBase in ampliyfOcclusions
    /// on or off together, and saves the choice.
    /// </summary>
    public void PostProcess(bool enable)
    {
        if (enable)
        {
            PlayerPrefs.SetInt("postprocess", 10);
            pp.enabled = true;
            foreach (AmplifyOcclusionBase go in ampliyfOcclusions)
            {
                go.enabled = true;
            }
        }
        else
        {

            PlayerPrefs.SetInt("postprocess", 0);
            pp.enabled = false;
            foreach (AmplifyOcclusionBase go in ampliyfOcclusions)
            {
                go.enabled = false;
            }
        }
    }
    /// <summary>
    /// Enables or disables every CTAA_PC in the array and saves 10 or 0 under antialiasing.
    /// </summary>
    public void Antialising(bool enable)
    {
        if (enable)
        {
            PlayerPrefs.SetInt("antialiasing", 10);
            foreach(CTAA_PC go in ctaaAntiAllising)
            {
                go.enabled = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("antialiasing", 0);
            foreach (CTAA_PC go in ctaaAntiAllising)
            {
                go.enabled = false;
            }
        }
    }
    /// <summary>
    /// Maps the dropdown index to a frame-rate cap: 0→30, 1→60, 2→90, 3→120, 4→144, and 5→-1, which
    /// Unity treats as the platform default. Any other index changes and saves nothing. The saved
    /// index is read from vsyncDropdown.value, not from the argument.
    /// </summary>
    public void VSYNCSET(int value)
    {
        if (value == 0)
        {
            Application.targetFrameRate = 30;
            PlayerPrefs.SetInt("vsyncrate",Application.targetFrameRate);
            PlayerPrefs.SetInt("vsyncdropdownvalue", vsyncDropdown.value);
        }
        else if(value==1)
        {
            Application.targetFrameRate = 60;
            PlayerPrefs.SetInt("vsyncrate", Application.targetFrameRate);
            PlayerPrefs.SetInt("vsyncdropdownvalue", vsyncDropdown.value);
        }
        else if (value == 2)
        {
            Application.targetFrameRate = 90;
            PlayerPrefs.SetInt("vsyncrate", Application.targetFrameRate);
            PlayerPrefs.SetInt("vsyncdropdownvalue", vsyncDropdown.value);
        }
        else if (value == 3)
        {
            Application.targetFrameRate = 120;
            PlayerPrefs.SetInt("vsyncrate", Application.targetFrameRate);
            PlayerPrefs.SetInt("vsyncdropdownvalue", vsyncDropdown.value);
        }
        else if (value == 4)
        {
            Application.targetFrameRate = 144;
            PlayerPrefs.SetInt("vsyncrate", Application.targetFrameRate);
            PlayerPrefs.SetInt("vsyncdropdownvalue", vsyncDropdown.value);
        }
        else if (value == 5)
        {
            Application.targetFrameRate = -1;
            PlayerPrefs.SetInt("vsyncrate", Application.targetFrameRate);
            PlayerPrefs.SetInt("vsyncdropdownvalue", vsyncDropdown.value);
        }
    }
    public void MainMenuBtn()
    {
        // Only shows the confirmation panel; leaving the scene happens in ConfirmMainMenu.
        areYouSurePanel.SetActive(true);
    }
    public void ConfirmMainMenu()
    {
        SceneManager.LoadScene("CharacterCustomization");
    }
    public void SetVolume(float volume)
    {
        
        // The slider value goes straight to the mixer's exposed volume parameter and is saved
        // under generalmixervolume, which FirstWork restores.
        myMixer.SetFloat("volume", volume);
        PlayerPrefs.SetFloat("generalmixervolume", volume);
    }
    public void SetSensivity(float sens)
    {
        // Applies the sensitivity to the camera controller and saves it under ingamesens for
        // FirstWork.
        cameraController.sensSettings = sens;
        PlayerPrefs.SetFloat("ingamesens", sens);
    }
    public void RemoveAllGrass(bool removeGrass)
    {
        string grassValue;
        if (removeGrass)
        {
            grassValue = "removegrass";
        }
        else
        {
            grassValue = "noremovegrass";
        }

        // The choice is stored as a string under grassStatus before CheckTerrainStatus is called,
        // so the saved value is already current when that call runs.
        PlayerPrefs.SetString("grassStatus",grassValue);
        terrainOptimizer.CheckTerrainStatus();
    }
}
