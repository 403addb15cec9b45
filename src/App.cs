/*
 * Holds a button, a setup-complete text object and a setup slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class App : MonoBehaviour
{
    public Button Btn;
    public GameObject setupisCompleteTxt;
    public Slider setupSlider;
}
