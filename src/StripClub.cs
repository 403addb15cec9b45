/*
 * Fades the club music toward full volume while the player is inside and toward silence otherwise;
 * EnterClub and ExitClub set that flag.
 */
using UnityEngine;
using UnityEngine.AI;

public class StripClub : MonoBehaviour
{
    public AudioSource clubSong;
    public bool playerEnterClub;
    public float speed;

    public void EnterClub()
    {
        playerEnterClub = true;
    }
    public void ExitClub()
    {
        playerEnterClub = false;
    }

    private void Update()
    {
        if(playerEnterClub)
        {
            // speed is volume change per second, so at 0.5 a full fade in or out takes two
            // seconds.
            clubSong.volume = Mathf.MoveTowards(clubSong.volume, 1, Time.deltaTime * speed);
        }
        else
        {
            clubSong.volume = Mathf.MoveTowards(clubSong.volume, 0, Time.deltaTime * speed);
        }
    }
}
