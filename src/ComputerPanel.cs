/*
 * Holds only a reference to a Table and runs no code.
 */
using UnityEngine;

public class ComputerPanel : MonoBehaviour
{
    public Table currentTable;
}
