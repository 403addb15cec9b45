/*
 * Invokes the inspector-assigned event whenever a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class ClubEventer : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent myEvent;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            myEvent.Invoke();
        }
    }
}
