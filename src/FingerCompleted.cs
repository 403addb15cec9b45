/*
 * Turns bankPanel on when FingerEnded is called.
 */
using UnityEngine;

public class FingerCompleted : MonoBehaviour
{
    public GameObject bankPanel;
      public void FingerEnded()
    {
        bankPanel.SetActive(true);
    }
}
