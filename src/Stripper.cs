/*
 * Walks a NavMeshAgent between random waypoints with pauses: on arrival it drops to stopSpeed,
 * waits 4 to 10 seconds, then heads for a different waypoint. The speed field drives both the
 * agent's speed and the walk animation each frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class Stripper : MonoBehaviour
{
    public Animator myAnim;
    public NavMeshAgent myAgent;
    public float walkSpeed = 2;
    public float stopSpeed;
    public Transform[] walkPositions;
    private int randCount;
    public float speed;

    private void Start()
    {
        randCount = Random.Range(0, walkPositions.Length);
        myAgent.SetDestination(walkPositions[randCount].position);
        speed = walkSpeed;
    }
    /// <summary>
    /// The editor calls Reset when the component is added or reset, filling both references from
    /// this object.
    /// </summary>
    private void Reset()
    {
        myAgent = GetComponent<NavMeshAgent>();
        myAnim = GetComponent<Animator>();
    }

    private void Update()
    {
        myAgent.speed = speed;

        // The walk animation plays only while speed equals walkSpeed exactly.
        if (speed == walkSpeed)
        {
            myAnim.SetBool("walk", true);
        }
        else
        {
            myAnim.SetBool("walk", false);
        }

        // pathPending is checked first so remainingDistance is not read before a path exists; the
        // speed check lets each arrival schedule only one NewDestination.
        if(!myAgent.pathPending && myAgent.remainingDistance < 1)
        {
            if (speed != stopSpeed)
            {
                speed = stopSpeed;
                Invoke("NewDestination", Random.Range(4f, 10f));
            }
        }
    }
    public void NewDestination()
    {
        int oldRand = randCount;
        // Rerolls until the index differs; with a single waypoint the loop is skipped and the same
        // one is reused.
        while (oldRand == randCount && walkPositions.Length > 1)
        {
            randCount = Random.Range(0, walkPositions.Length);
        }
        
        myAgent.SetDestination(walkPositions[randCount].position);
        speed = walkSpeed;
    }
}
