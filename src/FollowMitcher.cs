/*
 * Moves this object each frame toward followMitcher's position plus offSet at followSpeed units
 * per second, stopping on the target without overshooting it.
 */
using UnityEngine;

public class FollowMitcher : MonoBehaviour
{
    public Transform followMitcher;
    public Vector3 offSet;
    public float followSpeed;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position,followMitcher.position + offSet,Time.deltaTime * followSpeed);
    }
}
