/*
 * Each frame, turns this object to face the HUD system's player while ignoring height, so it
 * rotates only around the vertical axis.
 */
using SickscoreGames.HUDNavigationSystem;
using UnityEngine;

public class LookPlayer : MonoBehaviour
{
    public HUDNavigationSystem myHudSystem;    
    
    void Update()
    {
        transform.LookAt(new Vector3(myHudSystem.PlayerController.transform.position.x, transform.position.y, myHudSystem.PlayerController.transform.position.z));
    }
}
