using UnityEngine;

public class Sway : MonoBehaviour
{
}
