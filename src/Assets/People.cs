/*
 * Sends a person's NavMeshAgent back to its spawn point with Warp, and mutes or unmutes its
 * AudioSource by setting volume to 0 or 1.
 */
using UnityEngine;
using UnityEngine.AI;

public class People : MonoBehaviour
{
    public NavMeshAgent myAgent;
    public Transform spawnPosition;
    public AudioSource mySource;

    public void TeleportPeople()
    {
        myAgent.Warp(spawnPosition.position);
    }

    public void PeopleAudioDown()
    {
        mySource.volume = 0;
    }

    public void PeopleAudioUp()
    {
        mySource.volume = 1;
    }
}
