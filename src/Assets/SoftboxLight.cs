using UnityEngine;

public class SoftboxLight : MonoBehaviour
{
    public Light softboxLight;

    // The settings are what LightManager lets the player change: on/off and intensity.
    public void SaveSoftBoxSettings()
    {
        PlayerPrefs.SetInt(transform.name + "softboxon", softboxLight.enabled ? 1 : 0);
        PlayerPrefs.SetFloat(transform.name + "softboxintensity", softboxLight.intensity);
    }

    public void LoadSoftBoxSettings()
    {
        softboxLight.enabled = PlayerPrefs.GetInt(transform.name + "softboxon") == 1;
        softboxLight.intensity = PlayerPrefs.GetFloat(transform.name + "softboxintensity");
    }
}
