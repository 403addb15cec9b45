/*
 * Pickup that sets the touching player's health to 100, plays the heal particles and sound, then
 * deactivates itself until the manager's reset turns it back on.
 */
using UnityEngine;

public class MitcherPotion : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<MitcherPlayer>().health = 100f;
            other.GetComponent<MitcherPlayer>().healparticle.Play();
            other.GetComponent<MitcherPlayer>().theMitcher.MitcherPotionSfx();
            gameObject.SetActive(false);
        }
    }
}
