/*
 * Inspector button that renames each listed transform to "SavedObjects" plus its 1-based position,
 * so the third one becomes "SavedObjects3".
 */
using UnityEngine;
using NaughtyAttributes;

public class NameChanger : MonoBehaviour
{
    public Transform[] allNames;
    [Button]
    public void SetName()
    {
        // Reset on each press so numbering always starts at 1.
        i = 1;
        foreach (var t in allNames)
        {
            t.transform.name = "SavedObjects" + i;
            i++;
        }
    }

    int i = 1;
}
