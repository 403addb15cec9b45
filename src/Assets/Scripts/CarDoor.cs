/*
 * Plays the door's open or close clip once on the car's audio source, likely from animation
 * events.
 */
using UnityEngine;

public class CarDoor : MonoBehaviour
{
    public RearWheelDrive myRearWheelDrive;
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
