using UnityEngine;

public class ComputerInfo : MonoBehaviour
{
    public string computerInfo;
}
