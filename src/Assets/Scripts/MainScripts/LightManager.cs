/*
 * Binds one scene light to a UI slider: SetLight assigns the light, copies its intensity into the
 * slider, optionally locks it, and shows lightObj, after which slider changes set that light's
 * intensity. Turning it on or off plays a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightManager : MonoBehaviour
{
    public Light currentLight;
    public Slider lightSlider;

    public GameObject lightObj;

    public static LightManager Instance;

    private void Awake()
    {
        // Each Awake overwrites Instance, so the most recently awakened manager wins.
        Instance = this;
    }

    public void TurnOnLight()
    {
        currentLight.enabled = true;

        AudioManager.Instance.PlaySound(AudioManager.Instance.btnClick1, 0.3f, 0f);
    }

    public void TurnOffLight()
    {
        currentLight.enabled = false;
        AudioManager.Instance.PlaySound(AudioManager.Instance.btnClick1, 0.3f, 0f);
    }

    public void OnSliderValueChange(float _value)
    {
        currentLight.intensity = _value;
    }

    public void SetLight(Light _light, bool sliderUsable = true)
    {
        currentLight = _light;
        lightSlider.value = _light.intensity;
        lightSlider.interactable = sliderUsable;

        lightObj.SetActive(true);
    }
}
