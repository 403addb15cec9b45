/*
 * Holds the player's current download and upload speeds and saves or loads them in PlayerPrefs,
 * under keys suffixed with this object's name.
 */
using UnityEngine;

public class InternetManager : MonoBehaviour
{
    public float currentDownloadSpeed;
    public float currenUploadSpeed;
    public static InternetManager Instance;
    private void Awake()
    {
        Instance = this;
    }
    public void SaveSpeed()
    {
        PlayerPrefs.SetFloat("internetSpeedd"+transform.name,currentDownloadSpeed);
        PlayerPrefs.SetFloat("internetSpeedu" + transform.name, currenUploadSpeed);
    }
    public void LoadSpeed()
    {
        currentDownloadSpeed = PlayerPrefs.GetFloat("internetSpeedd" + transform.name);
        currenUploadSpeed= PlayerPrefs.GetFloat("internetSpeedu" + transform.name);
        // Missing keys read as 0, so a fresh save gets 2 for download and 1 for upload; any saved
        // value below 1 is replaced the same way.
        if (currentDownloadSpeed<1)
        {
            currentDownloadSpeed = 2;
        }
        if (currenUploadSpeed<1)
        {
            currenUploadSpeed = 1;
        }
    }
}
