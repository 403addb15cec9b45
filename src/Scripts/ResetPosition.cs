/*
 * Moves the object back to where it stood at Start whenever it gets distanceToReset units or more
 * away from that point, checked every frame.
 */
using UnityEngine;

public class ResetPosition : MonoBehaviour
{
    public float distanceToReset = 5f;
    private Vector3 startPosition;

    void Start()
    {
        startPosition = transform.position;
    }

    void Update()
    {
        if (Vector3.Distance(startPosition, transform.position) >= distanceToReset)
        {
            transform.position = startPosition;
        }
    }
}
