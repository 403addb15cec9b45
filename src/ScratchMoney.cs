/*
 * Marks this prize cell as seen when the cursor enters it while the card is pressed.
 */
using UnityEngine;

public class ScratchMoney : MonoBehaviour {
    public ScratchCardEffect scratchMain;
    public SpriteRenderer    mySpriteRenderer;
    public bool              seeTheMoney;

    private void OnMouseEnter() {
        if (scratchMain.isPressed)
            seeTheMoney = true;
    }
}
