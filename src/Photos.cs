using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a sprite and the image it can be shown in.
/// </summary>
public class Photos : MonoBehaviour
{
    public Sprite girlSprite;
    public Image myImage;
}
