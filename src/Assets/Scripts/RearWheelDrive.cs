/*
 * Moves the car by setting its transform each frame rather than through wheel physics, and plays
 * one-shot ignition and hit sounds on carSource. CarManager saves and restores its position and
 * fuel.
 */
using UnityEngine;

public class RearWheelDrive : MonoBehaviour
{
    public bool driveable;
    public float fuel = 100f;
    public int speed;
    public float maxSpeed = 20f;
    public float maxAngle = 60f;
    public float fuelConsumption = 0.2f;
    public bool tryingtoCarStart;
    public bool tryingtoCarStart2;

    public Rigidbody myRigidbody;
    public Animator petBackDoor;
    public Transform animalGoPos;
    public Transform animalenterposition;
    public HandIKController handIKController;

    public AudioSource carSource;
    public AudioClip ignitionSfx;
    public AudioClip hitSfx;

    // Once started (driveable) the car drives with the axes while it has fuel; speed is in km/h.
    private void Update()
    {
        // Reset each frame so speed reads 0 whenever the car is not being driven.
        speed = 0;
        if (driveable && fuel > 0)
        {
            float torque = Input.GetAxis("Vertical");
            transform.position += transform.forward * torque * maxSpeed * Time.deltaTime;
            // Turning is scaled by torque, so the car turns only while moving and turns the other
            // way in reverse.
            transform.Rotate(0, Input.GetAxis("Horizontal") * maxAngle * torque * Time.deltaTime, 0);
            fuel -= Mathf.Abs(torque) * fuelConsumption * Time.deltaTime;
            // maxSpeed counts as metres per second and 3.6 turns it into km/h: full throttle at
            // the default 20 gives 72. At full throttle fuel drops 0.2 per second, so 100 lasts
            // 500 seconds.
            speed = (int)(Mathf.Abs(torque) * maxSpeed * 3.6f);
        }
    }

    public void CarIgnition()
    {
        carSource.PlayOneShot(ignitionSfx, 1);
    }

    public void HitSfx()
    {
        carSource.PlayOneShot(hitSfx, 1);
    }
}
