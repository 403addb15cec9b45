/*
 * Scene reset, shown as an inspector button, that restores the player, calls ResetEnemy on every
 * listed enemy and reactivates every listed potion.
 */
using UnityEngine;
using NaughtyAttributes;

public class MitcherManager : MonoBehaviour
{
    public GameObject[] allPotions;
    public MitcherEnemy[] allEnemies;
    public MitcherPlayer mitcherPlayer;

    [Button("Reset")]
    public void MitcherSceneReset()
    {
        mitcherPlayer.ResetPlayer();
        foreach (var enemy in allEnemies)
        {
            enemy.ResetEnemy();
        }

        foreach (var potion in allPotions)
        {
            potion.SetActive(true);
        }
    }
}
