/*
 * Holds an outside temperature that ChangeWorldClimate rerolls, plus the current house's
 * HouseHotDegree.
 */
using UnityEngine;

public class WorldClimateManager : MonoBehaviour
{
    public float worldHot;

    public static WorldClimateManager Instance;

    public HouseHotDegree currentHouseHotDegree;

    private void Awake()
    {
        Instance = this;
    }
    public void ChangeWorldClimate()
    {
        // Integer arguments give a whole number from 20 to 29.
        worldHot = Random.Range(20, 30);
    }
}
