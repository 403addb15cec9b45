/*
 * Stores a display name and a tag string on a scene object.
 */
using UnityEngine;


public class ItemInfo : MonoBehaviour
{
    public string showedName;
    public string itemTag;
    
}
