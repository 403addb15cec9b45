/*
 * Flips vpnOnline on each VpnButton press. Every frame, Update shows vpnOn and vpnIcon while it is
 * true, or only vpnOff while it is false.
 */
using UnityEngine;

public class Vpn : MonoBehaviour
{
    public bool vpnOnline;

    public GameObject vpnOn;
    public GameObject vpnOff;
    public GameObject vpnIcon;

    public void VpnButton()
    {
        vpnOnline = !vpnOnline;
    }

    private void Update()
    {
        if (vpnOnline)
        {
            vpnOn.SetActive(true);
            vpnIcon.SetActive(true);
            vpnOff.SetActive(false);
        }
        else
        {
            vpnOn.SetActive(false);
            vpnIcon.SetActive(false);
            vpnOff.SetActive(true);
        }
    }
}
