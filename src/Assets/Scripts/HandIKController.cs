/*
 * Opens or closes the hand through the animator's "open" bool parameter.
 */
using UnityEngine;

public class HandIKController : MonoBehaviour
{
    public Animator handAnimator;

    public void OpenHand()
    {
        handAnimator.SetBool("open", true);
    }

    public void CloseHand()
    {
        handAnimator.SetBool("open", false);
    }
}
