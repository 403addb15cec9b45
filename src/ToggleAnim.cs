/*
 * Closes the toggle by setting the Animator's "on" bool to false.
 */
using UnityEngine;

public class ToggleAnim : MonoBehaviour
{
    public Animator toggleAnim;

    public void ToogleCloseAnim()
    {
        toggleAnim.SetBool("on", false);
    }
}
