/*
 * Keeps a rolling list of up to five recent viewer counts, averages them with integer division,
 * and pushes the result to BlenderShowAds. The average is also saved to and restored from
 * PlayerPrefs.
 */
using NaughtyAttributes;
using System.Collections.Generic;
using UnityEngine;

public class AverageViewer : MonoBehaviour
{
    public List<int> averageViews;
    public int averageViewer;

    /// <summary>
    /// Assigned in Awake, so other scripts cannot use it before this object has awoken.
    /// </summary>
    public static AverageViewer Instance;

    void Awake() {
        Instance = this;
    }

    [Button("GET AVERAGE VIEWS")]
    public void GetAverageViews() {
        if (averageViews.Count >= 1) {
            int allViews = 0;
            foreach (int view in averageViews) {
                allViews += view;
            }

            // Integer division truncates: 10, 20 and 25 sum to 55 and give 18. An empty list
            // leaves the previous average unchanged.
            averageViewer = allViews / averageViews.Count;
            BlenderShowAds.Instance.averageViewer = averageViewer;
        }
    }

    public void AverageViewerSended(int viewer) {
        averageViews.Add(viewer);

        // Dropping the oldest entry keeps the window at five values.
        if (averageViews.Count > 5) {
            averageViews.RemoveAt(0);
        }
        GetAverageViews();
    }

    public void SaveAverageViewer() {
        GetAverageViews();
        PlayerPrefs.SetInt("averageviewer", averageViewer);
    }

    public void LoadAverageViewer() {
        averageViewer = PlayerPrefs.GetInt("averageviewer");

        // GetInt also returns zero for a missing key, so zero counts as no saved value and is not
        // added to the list.
        if (averageViewer != 0) {
            averageViews.Add(averageViewer);
        }
    }
}
