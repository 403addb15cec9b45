/*
 * When a collider carrying a Skins component enters this trigger, records that component's knife
 * as winSkin and plays the case sound.
 */
using UnityEngine;

public class SkinsDetector : MonoBehaviour
{
    public Knife winSkin;
    public SkinCase skinCase;

    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Skins>() != null)
        {
            winSkin = other.GetComponent<Skins>().mySkin;
            skinCase.mySource.PlayOneShot(skinCase.casesfx, 0.25f);
        }
    }
}
