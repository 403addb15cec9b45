/*
 * An empty ScriptableObject type that adds no fields or methods.
 */
using UnityEngine;

public class DialogScriptable : ScriptableObject
{
}
