/*
 * Central player object. Awake sets Instance, and each frame Update enables the movement and
 * camera controllers only while freezed is false, so setting that flag is what freezes the player.
 * Each close method hides its panel and unfreezes the player. SavePlayer and LoadPlayer store the
 * position and yaw in PlayerPrefs under fixed keys.
 */
using UnityEngine;
using VHS;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    public bool freezed;
    public PlayerRay playerRay;
    public FirstPersonController firstPersonController;
    public CameraController cameraController;
    public Animator playerStats;
    public GameObject playerIcon;
    public GameObject inventoryObj;
    public GameObject handProgressBar;
    public GameObject dogControlObj;
    public GameObject fridgePanels;
    public GameObject washingMachine;
    public CasePanel casePanel;
    public DealerPanel dealerPanel;
    public TrashPanel trashPanel;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        firstPersonController.enabled = !freezed;
        cameraController.enabled = !freezed;
    }

    public bool AllPanelIsClosed()
    {
        // Checks only the dog control, dog info, fridge and washing machine objects; the case,
        // dealer and trash panels are not considered.
        return !dogControlObj.activeInHierarchy && !DogManager.Instance.openDogInfoPanel.activeInHierarchy && !fridgePanels.activeInHierarchy && !washingMachine.activeInHierarchy;
    }

    public void CloseDogPanel()
    {
        dogControlObj.SetActive(false);
        freezed = false;
    }

    public void CloseDogBuyPanel()
    {
        DogManager.Instance.openDogInfoPanel.SetActive(false);
        freezed = false;
    }

    public void SetNewPositionAndRotation(Transform _transform)
    {
        transform.position = _transform.position;
        transform.rotation = _transform.rotation;
    }

    public void SavePlayer()
    {
        PlayerPrefs.SetFloat("playerPosX", transform.position.x);
        PlayerPrefs.SetFloat("playerPosY", transform.position.y);
        PlayerPrefs.SetFloat("playerPosZ", transform.position.z);
        PlayerPrefs.SetFloat("playerRotY", transform.eulerAngles.y);
    }

    public void LoadPlayer()
    {
        transform.position = new Vector3(PlayerPrefs.GetFloat("playerPosX"), PlayerPrefs.GetFloat("playerPosY"), PlayerPrefs.GetFloat("playerPosZ"));
        // Only yaw is restored; pitch and roll become 0. With no save, every key reads 0, which
        // places the player at the origin.
        transform.eulerAngles = new Vector3(0, PlayerPrefs.GetFloat("playerRotY"), 0);
    }
}
