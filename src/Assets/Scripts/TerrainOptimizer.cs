/*
 * Switches one terrain between inspector-set detail and tree distances and a fixed, lighter set of
 * values, chosen by the saved grassStatus string.
 */
using UnityEngine;
using NaughtyAttributes;
public class TerrainOptimizer : MonoBehaviour
{
    public Terrain myTerrain;
    public float detailDistance;
    public float detailDensity;
    public float treeDistance;
    public float bilboardStart;
    public float fadeLenght;

    /// <summary>
    /// At start only the lighter set is applied; otherwise the terrain keeps the settings it loaded
    /// with.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetString("grassStatus") == "removegrass")
            SetTerrainPerformanceSettings();
    }

    /// <summary>
    /// Unlike Start, this also restores the inspector values when the lighter mode is off, so it
    /// can be called after the option changes.
    /// </summary>
    public void CheckTerrainStatus()
    {
        if (PlayerPrefs.GetString("grassStatus") == "removegrass")
            SetTerrainPerformanceSettings();
        else
            SetTerrainNormalSettings();
    }


    [Button("Set Normal")]
    public void SetTerrainNormalSettings()
    {
        myTerrain.detailObjectDistance = detailDistance;
        myTerrain.detailObjectDensity = detailDensity;
        myTerrain.treeDistance = treeDistance;
        myTerrain.treeBillboardDistance = bilboardStart;
        myTerrain.treeCrossFadeLength = fadeLenght;
    }

    [Button("Set Performance")]
    public void SetTerrainPerformanceSettings()
    {
        myTerrain.detailObjectDistance = 20f;
        myTerrain.detailObjectDensity = 0.3f;
        myTerrain.treeDistance = 300;
        myTerrain.treeBillboardDistance = 20;
        myTerrain.treeCrossFadeLength = 30f;
    }
}
