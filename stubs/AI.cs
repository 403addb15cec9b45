// Stands in for UnityEngine.AI (navigation): a NavMeshAgent walks its transform straight toward its
// destination at its speed each frame; there is no navigation mesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 m_Destination;
        bool hasPath;

        public Vector3 destination
        {
            get { return hasPath ? m_Destination : transform.position; }
            set { m_Destination = value; hasPath = true; }
        }

        // Straight-line distance left to the destination (0 with no destination).
        public float remainingDistance
        {
            get { return hasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        // The path is computed at once, so it is never pending.
        public bool pathPending
        {
            get { return false; }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        // Moves the agent at once and clears its path.
        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            hasPath = false;
            return true;
        }

        void Update()
        {
            if (hasPath)
            {
                // The agent moves at full speed at once and ignores acceleration and stopping
                // distance, unlike Unity's NavMeshAgent.
                transform.position = Vector3.MoveTowards(transform.position, m_Destination, speed * Time.deltaTime);
            }
        }
    }
}
