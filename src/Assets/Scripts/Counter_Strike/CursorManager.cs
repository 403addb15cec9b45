/*
 * Decides every frame whether the mouse cursor is locked and hidden, or free and visible. While
 * the shooter is open and zoomed, C toggles the lock. While the mitcherGame object is open and
 * zoomed, the cursor is freed whenever the right button is not held. Otherwise the cursor locks
 * only when the camera is not zoomed and every listed panel is closed.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
    public PlayerController playerController;
    public ComputerCamera computerCamera;
    public GameObject counterStrike;

    public GameObject talkingPanel;
    public GameObject mitcherGame;

    public GameObject climateSettingsPanel;
    public GameObject miningCodePanel;

    void Start()
    {
        // The game starts with the cursor locked and hidden.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }


    void Update()
    {
        if (counterStrike.activeInHierarchy == true && computerCamera.zoomOn == true)
        {
            if (Input.GetKeyDown(KeyCode.C))
            {
                if (Cursor.lockState == CursorLockMode.Locked)
                {
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                }
                else
                {
                    Cursor.lockState = CursorLockMode.Locked;
                    Cursor.visible = false;
                }
            }
        }
        else if (mitcherGame.activeInHierarchy == true && computerCamera.zoomOn == true)
        {
            // While the right button is held, the lock state is left as it was.
            if (Input.GetMouseButton(1) == false)
            {
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
        }
        else
        {
            // Any open panel, inventory, dialogue, climate or mining screen, or a zoomed camera,
            // frees the cursor.
            if (playerController.AllPanelIsClosed() && computerCamera.zoomOn == false && playerController.inventoryObj.activeInHierarchy == false && talkingPanel.activeInHierarchy == false && climateSettingsPanel.activeInHierarchy == false && miningCodePanel.activeInHierarchy == false)
            {
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
            else
            {
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
        }
    }
}
