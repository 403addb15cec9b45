/*
 * Holds a player dialog asset, an NPC dialog asset and a completion flag.
 */
using UnityEngine;

public class DialogLine : MonoBehaviour
{
    public DialogScriptable playerDialog;
    public DialogScriptable npcDialog;
    public bool dialogCompleted;
}
