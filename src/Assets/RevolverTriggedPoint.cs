/*
 * Calls the game-start manager's revolver sound trigger whenever a collider tagged Player enters
 * this object's trigger.
 */
using UnityEngine;

public class RevolverTriggedPoint : MonoBehaviour
{
    public GameStartManager gameStartManager;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameStartManager.TriggedRevolverSfx();
        }    
    }
}
