/*
 * Holds a placed part's Item, built flag, durability, camera and save slot.
 */
using UnityEngine;

public class Parts : MonoBehaviour
{
    public Item item;
    public bool builded;
    public float durability;
    public Camera myCam;
    public ItemSaver saveSlot;
}
