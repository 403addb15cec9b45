/*
 * Keeps the item list and the PC part slots on one scene object, reached through the static
 * Instance set in Awake; CarTrunk.LoadCarTrunk reads allItems through it to turn saved names back
 * into items.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllGameObjets : MonoBehaviour
{
    public static AllGameObjets Instance;

    public List<Item> allItems;

    public Slot mainboardSlot;
    public Slot cpuSlot;
    public Slot displayCard1Slot;
    public Slot displayCard2Slot;
    public Slot hdd1Slot;
    public Slot hdd2Slot;
    public Slot ram1Slot;
    public Slot ram2Slot;
    public Slot ram3Slot;
    public Slot ram4Slot;

    private void Awake()
    {
        Instance = this;
    }
}
