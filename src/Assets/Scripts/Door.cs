/*
 * Handles door sounds and an interaction cooldown. Interact blocks interaction for 0.9 seconds,
 * and the open and close sounds each pick one of two clips with a 50% chance.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public bool isLocked;
    public bool interactable = true;
    public void Interact()
    {
        interactable = false;
        // Invoke finds the method by its string name, so renaming openinteractable would leave
        // interactable stuck at false with no compile error.
        Invoke("openinteractable", 0.9f);
    }

    void openinteractable()
    {
        interactable = true;
    }

    public void OpenSfx()
    {
        if(Random.value > 0.5f)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.doorCreack, 1f, 0f);
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.doorCreack2, 1f, 0f);
        }
    }

    public void CloseSfx()
    {
        if (Random.value > 0.5f)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.doorClose1, 1f, 0);
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.doorClose2, 0.2f, 0);
        }
    }
}
