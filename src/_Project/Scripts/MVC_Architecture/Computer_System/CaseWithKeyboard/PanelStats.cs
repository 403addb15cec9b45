using UnityEngine;

public class PanelStats : MonoBehaviour
{
    public string panelName;
}
