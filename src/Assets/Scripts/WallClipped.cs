/*
 * Holds four side flags set in the inspector for other code to read; it has no logic.
 */
using UnityEngine;

public class WallClipped : MonoBehaviour
{
    public bool isBack;
    public bool isFront;
    public bool isLeft;
    public bool isRight;
}
