/*
 * Plays the car's hit sound on a trigger touch at speed 15 or more, except with GasArea or path
 * colliders.
 */
using UnityEngine;

public class CarBody : MonoBehaviour
{
    public RearWheelDrive rearWheelDrive;
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag != "GasArea" && other.tag != "path" && rearWheelDrive.speed >= 15)
        {
            rearWheelDrive.HitSfx();
        }
    }
}
