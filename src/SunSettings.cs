/*
 * Spins this object about its local X axis at turnSpeed degrees per second, and offers an
 * inspector button that resets lightSettings' angles to lightStartPos.
 */
using UnityEngine;
using NaughtyAttributes;

public class SunSettings : MonoBehaviour
{
    public Transform lightSettings;
    public Vector3 lightStartPos;
    public float turnSpeed;


    [Button("SetLightPosZero")]
    public void SetLightPosZero()
    {
        lightSettings.localEulerAngles = lightStartPos;
    }

    private void Update()
    {
        transform.Rotate(turnSpeed * Time.deltaTime, 0,0);
    }
}
