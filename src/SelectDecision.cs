/*
 * Forwards hover and click on one side of a decision card to its DecisionPanel. Hovering sets the
 * card animator's hover and right flags, shows only that side's text, records the side in the
 * panel and opens the top panel. Leaving clears the hover and closes the top panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectDecision : MonoBehaviour, IPointerEnterHandler,
    IPointerExitHandler {
    public bool          isLeft;
    public DecisionPanel decisionPanel;

    public void Clicked() {
        decisionPanel.Clicked(isLeft);
    }

    public void OnPointerEnter(PointerEventData eventData) {
        if (isLeft) {
            decisionPanel.decisionCardAnim.SetBool("hover", true);
            decisionPanel.decisionCardAnim.SetBool("right", false);
            decisionPanel.leftTxt.gameObject.SetActive(true);
            decisionPanel.rightTxt.gameObject.SetActive(false);
            decisionPanel.isLeft = true;
        }
        else {
            decisionPanel.decisionCardAnim.SetBool("hover", true);
            decisionPanel.decisionCardAnim.SetBool("right", true);
            decisionPanel.leftTxt.gameObject.SetActive(false);
            decisionPanel.rightTxt.gameObject.SetActive(true);
            decisionPanel.isLeft = false;
        }

        decisionPanel.topPanel.SetBool("open", true);
    }

    /// <summary>
    /// On exit, the panel's isLeft and the shown text are left as the last hover set them.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData) {
        decisionPanel.decisionCardAnim.SetBool("hover", false);
        decisionPanel.topPanel.SetBool("open", false);
    }
}
