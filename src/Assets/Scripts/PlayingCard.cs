/*
 * Asset holding one playing card's sprite, numeric value and a flag named isA.
 */
using UnityEngine;
using NaughtyAttributes;

[CreateAssetMenu(fileName = "Playing Card")]
public class PlayingCard : ScriptableObject
{
    [ShowAssetPreview(128, 128)]
    public Sprite cardSprite;
    public int cardValue;
    public bool isA;
}
