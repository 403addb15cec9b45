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
        foreach (var s in allEnemies)
        {
            s.ResetEnemy();
        }

        foreach (var d in allPotions)
        {
            d.SetActive(true);
        }
    }
}
