/*
 * Singleton set in Awake that records whether a turbo is active and how much it added. Update
 * shows turboObj only while it is active. ResetTurbo clears the flag before subtracting the stored
 * boost from InternetManager's speeds, so a second call does nothing.
 */
using UnityEngine;
using NaughtyAttributes;

public class TurboManager : MonoBehaviour
{
    public bool turbo;
    public static TurboManager Instance;
    public int turboDownloadBoost;
    public int turboUploadBoost;
    public GameObject turboObj;

    private void Update()
    {
        if (turbo)
        {
            turboObj.SetActive(true);
        }
        else
        {
            turboObj.SetActive(false);
        }
    }

    [Button("Test")]
    public void ResetTurbo()
    {
        if (turbo)
        {
            turbo = false;
            InternetManager.Instance.currentDownloadSpeed -= turboDownloadBoost;
            InternetManager.Instance.currenUploadSpeed -= turboUploadBoost;
        }
    }

    private void Awake()
    {
        Instance = this;
    }
}
