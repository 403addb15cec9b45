/*
 * Holds the tournament listings, the owner names they draw from, and the joined tournament's IP
 * and prize. Other scripts reach it through the static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
public class TournamentPage : MonoBehaviour
{

    public Text moneyTxt;
    public string currentTournamentIP;
    public int tournamentWinPrize;
    public Tournament[] tournaments;
    public static TournamentPage Instance;
    public string[] tournamentOwnersnames;
    /// <summary>
    /// While this is true, every listing refuses to join. GenerateTournaments rerolls all listings
    /// and then clears it.
    /// </summary>
    public bool completed;
    private void Awake()
    {
        Instance = this;
    }
    private void Update()
    {
        moneyTxt.text = "$" + PlayerPrefs.GetFloat("cardmoney").ToString("F1");
    }

    public void SetTournamentIP(string ip,int prize)
    {
        currentTournamentIP = ip;
        tournamentWinPrize = prize;
    }

    public void GenerateTournaments()
    {
        foreach(Tournament tournament in tournaments)
        {
            tournament.GenerateNewTournament();
        }
        completed = false;
    }


}
