using UnityEngine;

public class RotateMoveCamera : MonoBehaviour
{
}
