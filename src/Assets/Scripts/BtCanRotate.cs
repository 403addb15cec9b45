/*
 * Spins rotateObj each frame by the three speeds in degrees per second while openFan is set. It
 * enables the optional audio source during the spin and disables it otherwise.
 */
using UnityEngine;

public class BtCanRotate : MonoBehaviour
{
    public Transform rotateObj;
    public bool openFan;
    public float speedX;
    public float speedY;
    public float speedZ;
    public AudioSource mySource;
    void Update()
    {
        if (openFan)
        {
            rotateObj.Rotate(speedX * Time.deltaTime, speedY * Time.deltaTime, speedZ * Time.deltaTime);

            if(mySource != null)
            {
                mySource.enabled = true;
            }
        }
        else
        {
            if (mySource != null)
            {
                mySource.enabled = false;
            }
        }
    }
}
