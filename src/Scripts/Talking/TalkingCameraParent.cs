/*
 * Each frame, moves this rig toward goCameraPosition at a capped linear and angular speed, and
 * stays put while the target is null.
 */
using UnityEngine;

public class TalkingCameraParent : MonoBehaviour
{
    public Transform goCameraPosition;
    public float speed, lookSpeed;
    private void Update()
    {
        if(goCameraPosition != null)
        {
            // MoveTowards never overshoots, so the rig stops exactly on the target; speed is units
            // per second and lookSpeed degrees per second.
            transform.position = Vector3.MoveTowards(transform.position, goCameraPosition.transform.position, Time.deltaTime * speed);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, goCameraPosition.transform.rotation, Time.deltaTime * lookSpeed);
        }
    }
}
