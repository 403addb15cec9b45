/*
 * Remembers the car whose collider entered this gas area trigger. Any car collider leaving clears
 * it, even if another part of the car is still inside.
 */
using UnityEngine;

public class CarGasArea : MonoBehaviour
{
    public RearWheelDrive myCar;

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponentInParent<RearWheelDrive>() != null)
        {
            myCar = other.GetComponentInParent<RearWheelDrive>();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponentInParent<RearWheelDrive>() != null)
        {
            myCar = null;
        }
    }
}
