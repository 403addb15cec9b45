/*
 * Holds a sleep position and an array of walk positions for each of five homes as public fields,
 * and runs no code of its own.
 */
using UnityEngine;

public class AnimalWalkManager : MonoBehaviour
{
    public Transform home1SleepPosition;
    public Transform[] home1WalkPositions;
    public Transform home2SleepPosition;
    public Transform[] home2WalkPositions;
    public Transform home3SleepPosition;
    public Transform[] home3WalkPositions;
    public Transform home4SleepPosition;
    public Transform[] home4WalkPositions;
    public Transform home5SleepPosition;
    public Transform[] home5WalkPositions;
}
