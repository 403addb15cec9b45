/*
 * On trigger contact with an Enemy-tagged collider that has a MitcherEnemy, passes
 * swordDamageValue to its HitEnemy.
 */
using UnityEngine;

public class Sword : MonoBehaviour
{
    public int swordDamageValue;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Enemy"))
        {
            if(other.GetComponent<MitcherEnemy>() != null)
            {
                other.GetComponent<MitcherEnemy>().HitEnemy(swordDamageValue);
            }
        }
    }
}
