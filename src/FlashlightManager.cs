/*
 * Toggles the phone flashlight. Pressed flips openFlashlight, and Update sets the button label,
 * icon and light to match each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashlightManager : MonoBehaviour
{
  public Text flashlightBtnTxt;
   public GameObject lightPng;
   public bool openFlashlight;
   public GameObject flashlight;
   public GameObject phone;

   public void Pressed() 
   {
       openFlashlight = !openFlashlight;
   }

   void Update() 
   {
      if (openFlashlight)
      {
        flashlightBtnTxt.text = "CLOSE";
        lightPng.SetActive(true);
        flashlight.SetActive(true);
      }
      else 
      {
        flashlightBtnTxt.text = "OPEN";
        lightPng.SetActive(false);
        flashlight.SetActive(false);
      }
      // The light is forced off while the phone object is inactive, even with openFlashlight true.
      // It comes back on the next frame that the phone is active.
      if (flashlight.activeInHierarchy && !phone.activeInHierarchy)
      {
        flashlight.SetActive(false);
      }
   }
}
