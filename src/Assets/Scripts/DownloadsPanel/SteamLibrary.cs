/*
 * At Start shows as installed each game whose saved PlayerPrefs string marks it complete;
 * ShutdownGame hides every game panel.
 */
using UnityEngine;

public class SteamLibrary : MonoBehaviour
{
    public Games[] allGames;
    public GameObject[] gamePanels;

    void Start()
    {
        CheckGamesList();
    }

    // A game is installed once Download has saved PlayerPrefs[gameName] = "copleted".
    public void CheckGamesList()
    {
        foreach (Games game in allGames)
        {
            // The key is the game name; a game never saved keeps its panels as the scene left
            // them.
            if (PlayerPrefs.GetString(game.gameName) == "copleted")
            {
                game.complete.SetActive(true);
                game.downloading.SetActive(false);
            }
        }
    }

    public void ShutdownGame()
    {
        foreach (GameObject gamePanel in gamePanels)
        {
            gamePanel.SetActive(false);
        }
    }
}
