// Stands in for the VHS first-person controller asset (VeryHotShark): the members the scripts
// use, keeping the values set on them; the player does not move by itself.
using UnityEngine;

namespace VHS
{
    public class CameraController : MonoBehaviour
    {
        public float sensSettings;
    }

    public class FirstPersonController : MonoBehaviour
    {
        public float walkSpeed;
        public float runSpeed;
        public float m_currentSpeed;
    }

    public class InputHandler : MonoBehaviour
    {
        // Re-reads the input settings in the asset; there is nothing to re-read here.
        public void SetInput()
        {
        }
    }
}
