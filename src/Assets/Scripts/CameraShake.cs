/*
 * Pushes the camera's local z to shakeAmount and eases its size toward zero at minesValue per
 * second, stopping at 0.01. With flip set, z stays negative; shakeable is true while this runs.
 * Example: amount 1 and rate 2 take about half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public bool flip;
    float zPos;
    public float shakeAmount = 1;
    public float minesValue;
    public Transform myCam;
    public bool shakeable;

    public void CamShakeMethod()
    {
        StartCoroutine(CamShake());
    }

    IEnumerator CamShake()
    {
        shakeable = true;
        zPos = shakeAmount;
        while (Mathf.Abs(zPos) > 0.01f)
        {
            zPos = Mathf.MoveTowards(Mathf.Abs(zPos), 0, minesValue * Time.deltaTime);

            if (flip) zPos *= -1;

            Vector3 currentPos = myCam.localPosition;
            currentPos.z = zPos;
            myCam.localPosition = currentPos;

            yield return null;
        }

        shakeable = false;
    }
}
