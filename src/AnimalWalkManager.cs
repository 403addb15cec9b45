using UnityEngine;

public class AnimalWalkManager : MonoBehaviour
{
    public Transform home1SleepPosition;
    public Transform[] home1WalkPositions;
}
