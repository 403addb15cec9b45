/*
 * Plays the rear door's open or close clip once on the car's audio source.
 */
using UnityEngine;

public class CarBackDoor : MonoBehaviour
{
    public AudioSource carSource;
    public AudioClip openDoorSfx;
    public AudioClip closeDoorSfx;

    public void OpenCarDoorSfx()
    {
        carSource.PlayOneShot(openDoorSfx, 1);
    }

    public void CloseCarDoorSfx()
    {
        carSource.PlayOneShot(closeDoorSfx, 1);
    }
}
