/*
 * Turns this object to face the player every frame, rotating only around the vertical axis by
 * keeping its own height.
 */
using UnityEngine;

public class MitcherLookPlayer : MonoBehaviour
{
    public Transform player;

    void Update()
    {
        transform.LookAt(new Vector3(player.position.x, transform.position.y,
            player.position.z));
    }
}
