/*
 * Skin asset holding an icon, a display name and a price, created from the Create menu.
 */
using UnityEngine;
using NaughtyAttributes;
[CreateAssetMenu(fileName = "New skin", menuName = "skin")]
public class Knife : ScriptableObject
{
    [ShowAssetPreview(64, 64)]
    public Sprite skinIcon;
    public string itemName;
    public float itemPrice;
}
