/*
 * Data for one downloadable game and its downloading and complete panels.
 */
using UnityEngine;

public class Games : MonoBehaviour
{
    public string gameName;
    public float gameGB;
    public Sprite gameSprite;
    public GameObject downloading;
    public GameObject complete;
}
