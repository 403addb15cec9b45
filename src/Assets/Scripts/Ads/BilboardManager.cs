/*
 * Exposes the scene's billboards through a static Instance set in Awake, restores each billboard
 * at Start, and advances them all by one day in CheckAllBilboards. That call also counts the
 * shared "internetadsday" value down to zero.
 */
using UnityEngine;

public class BilboardManager : MonoBehaviour
{
    public Bilboard[] bilboards;

    public static BilboardManager Instance;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        for (int i = 0; i < bilboards.Length; i++)
        {
            bilboards[i].LoadBilboard();
        }
    }
    public void CheckAllBilboards()
    {
        foreach (Bilboard item in bilboards)
        {
            item.CheckBilboard();
        }
        if (PlayerPrefs.GetInt("internetadsday") >= 1)
        {
            PlayerPrefs.SetInt("internetadsday", PlayerPrefs.GetInt("internetadsday") - 1);
        }
    }
    public void GenerateBilboardCampain(int bilboardCount, string _channelName, string _adsMessage, int bilboardDay)
    {
        // bilboardCount must not exceed bilboards.Length; the first bilboardCount billboards get
        // the same campaign and the rest keep their current state.
        for (int i = 0; i < bilboardCount; i++)
        {
            PlayerPrefs.SetInt("totalbilboardcount", bilboardCount);
            bilboards[i].SetBilboard(_channelName, _adsMessage, bilboardDay);
        }
    }
}
