/*
 * Drives the animator's "finger" bool from pointer presses: down sets it, up clears it, but once
 * FingerCompleted has been called, releasing no longer clears it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BlenderFinger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    public Animator fingerAnim;
    public bool fingerCompleted;

    public void FingerCompleted()
    {
        fingerCompleted = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        fingerAnim.SetBool("finger", true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!fingerCompleted)
        {
            fingerAnim.SetBool("finger", false);
        }
    }
}
