using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public bool flip;
    float yPos;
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
        yPos = shakeAmount;
        while (Mathf.Abs(yPos) > 0.01f)
        {
            yPos = Mathf.MoveTowards(Mathf.Abs(yPos), 0, minesValue * Time.deltaTime);

            if (flip) yPos *= -1;

            Vector3 currentPos = myCam.localPosition;
            currentPos.z = yPos;
            myCam.localPosition = currentPos;

            yield return null;
        }

        shakeable = false;
    }
}
