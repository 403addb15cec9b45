using UnityEngine;

public class GameStartManager : MonoBehaviour
{
    public AudioClip revolverSfx;

    // The main scene starts from the save when the menu's Load button brought the player here.
    void Start()
    {
        if (PlayerPrefs.GetString("savedgamestatus") == "gameissaved")
        {
            SaveManager.Instance.Load();
        }
    }

    public void TriggedRevolverSfx()
    {
        AudioManager.Instance.PlaySound(revolverSfx, 1f);
    }
}
