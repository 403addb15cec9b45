/*
 * On trigger entry, copies the entered collider's Bargaining result into
 * dealerPanel.bargainingpassed.
 */
using UnityEngine;

public class BargainingArrow : MonoBehaviour
{
    public DealerPanel dealerPanel;

    private void OnTriggerEnter(Collider other)
    {
        dealerPanel.bargainingpassed = other.GetComponent<Bargaining>().bargainSituation;
    }
}
