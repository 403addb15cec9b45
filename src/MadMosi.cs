/*
 * Holds a single Transform, mosiTalkingPoint, for other components to read.
 */
using UnityEngine;

public class MadMosi : MonoBehaviour
{
    public Transform mosiTalkingPoint;
}
