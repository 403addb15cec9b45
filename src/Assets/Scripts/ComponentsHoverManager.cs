/*
 * Drives the tooltip for a hovered PC component, reached through the Instance set in Awake. Update
 * keeps the tooltip at the mouse every frame; ResetHover blanks every text and hides the detail
 * rows and the panel itself, so whoever shows it next must turn on the rows it fills.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComponentsHoverManager : MonoBehaviour
{
    public static ComponentsHoverManager Instance;

    public GameObject componentsHoverObj;
    public GameObject motherboardSocketObj;

    public Text ItemName;
    public Text typeTxt;
    public Text ramInfo;
    public Text ramMhz;
    public Text cpuInfo;
    public Text cpuSocketName;
    public Text motherBoardSocket;
    public Text displayCardInfo;
    public Text hddGbInfo;
    public Text hddGbSpeedInfo;
    public Slider durabilitySlider;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        // Input.mousePosition is in screen pixels; the panel follows it every frame whether shown
        // or not.
        componentsHoverObj.transform.position = Input.mousePosition;
    }

    /// <summary>
    /// ItemName, typeTxt and ramMhz are cleared but left active; durabilitySlider is not touched.
    /// </summary>
    public void ResetHover()
    {
        ItemName.text = string.Empty;
        typeTxt.text = string.Empty;
        ramInfo.text = string.Empty;
        ramMhz.text = string.Empty;
        cpuInfo.text = string.Empty;
        cpuSocketName.text = string.Empty;
        motherBoardSocket.text = string.Empty;
        displayCardInfo.text = string.Empty;
        hddGbInfo.text = string.Empty;
        hddGbSpeedInfo.text = string.Empty;
        ramInfo.gameObject.SetActive(false);
        cpuInfo.gameObject.SetActive(false);
        cpuSocketName.gameObject.SetActive(false);
        motherboardSocketObj.SetActive(false);
        motherBoardSocket.gameObject.SetActive(false);
        displayCardInfo.gameObject.SetActive(false);
        hddGbInfo.gameObject.SetActive(false);
        hddGbSpeedInfo.gameObject.SetActive(false);
        componentsHoverObj.SetActive(false);
    }
}
