/*
 * Drives a fingerprint animation on a UI element. Pressing the pointer sets the animator's access
 * flag and plays a click, and releasing clears the flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FingerPrint : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public Animator fingerAnim;
    public void OnPointerDown(PointerEventData eventData)
    {
      fingerAnim.SetBool("access",true);
      AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick,1,0);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
       fingerAnim.SetBool("access",false);
    }
}
