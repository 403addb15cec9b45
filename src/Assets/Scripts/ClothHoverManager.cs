/*
 * Shows a clothing tooltip that follows the mouse at a fixed offset. Each frame it picks a
 * dirtiness label from durabilitySlider; ResetHover blanks the texts and hides the tooltip.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClothHoverManager : MonoBehaviour
{
    public static ClothHoverManager Instance;

    public GameObject clothHoverObj;

    public Text ItemName;
    public Text charismaPoint;
    public Text heatPoint;
    public Text dirtyInfoTxt;
    public Slider durabilitySlider;

    public float offSetX;
    public float offSetY;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        clothHoverObj.transform.position = new Vector3(Input.mousePosition.x + offSetX, Input.mousePosition.y + offSetY, Input.mousePosition.z);

        // Branches are checked top down, so shared boundaries go to the dirtier label: exactly 90
        // reads "Looks disgusting" and exactly 80 reads "Smell dirty". Higher slider values give
        // dirtier text, and 10 or below reads "Very Clean".
        if (durabilitySlider.value >= 90)
        {
            dirtyInfoTxt.text = "Looks disgusting";
        }
        else if (durabilitySlider.value <= 90 && durabilitySlider.value >= 80)
        {
            dirtyInfoTxt.text = "Smell dirty";
        }
        else if (durabilitySlider.value <= 80 && durabilitySlider.value >= 65)
        {
            dirtyInfoTxt.text = "Started to stink";
        }
        else if (durabilitySlider.value <= 65 && durabilitySlider.value >= 50)
        {
            dirtyInfoTxt.text = "Needs to be washed";
        }
        else if (durabilitySlider.value <= 50 && durabilitySlider.value >= 30)
        {
            dirtyInfoTxt.text = "It smells of sweat";
        }
        else if (durabilitySlider.value <= 30 && durabilitySlider.value >= 15)
        {
            dirtyInfoTxt.text = "A little dirty";
        }
        else if (durabilitySlider.value <= 15 && durabilitySlider.value >= 10)
        {
            dirtyInfoTxt.text = "Clean";
        }
        else if (durabilitySlider.value <= 10)
        {
            dirtyInfoTxt.text = "Very Clean";
        }
    }

    /// <summary>
    /// Clears every text and hides the tooltip, but leaves durabilitySlider's value as it was.
    /// </summary>
    public void ResetHover()
    {
        ItemName.text = string.Empty;
        charismaPoint.text = string.Empty;
        heatPoint.text = string.Empty;
        dirtyInfoTxt.text = string.Empty;
        clothHoverObj.SetActive(false);
    }
}
