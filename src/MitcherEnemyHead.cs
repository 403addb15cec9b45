/*
 * Sets a flag while a collider tagged "Player" is inside this object's trigger; MitcherEnemy reads
 * it to decide whether a strike lands.
 */
using UnityEngine;

public class MitcherEnemyHead : MonoBehaviour
{
    public bool isTargetPlayer;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            isTargetPlayer = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            isTargetPlayer = false;
        }
    }
}
