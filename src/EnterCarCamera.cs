/*
 * Moves the player between walking and driving by swapping to a separate car camera and gliding it
 * between the player's view and a seat point. EnterCarMethod freezes the player and starts
 * EnterCar, which opens a door, switches cameras and sets zoomOn. Update then moves cam toward
 * carEnterPos and, on arrival, closes the doors and schedules closeZoomOn to hand control to
 * rotateMoveCamera and sway. ExitCarMethod reverses this: ExitCar picks a door side by raycast,
 * places the player and sets zoomOff, and Update glides cam back until OpenFreezeAndCamera
 * restores the main camera. StartCar runs the ignition sequence and makes the car driveable one
 * second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NaughtyAttributes;

public class EnterCarCamera : MonoBehaviour
{
    public Camera cam;
    /// <summary>
    /// While true, Update moves cam toward carEnterPos each frame; EnterCar sets it, and
    /// closeZoomOn, ExitCarMethod, ExitCar and OpenFreezeAndCamera clear it.
    /// </summary>
    public bool zoomOn;
    /// <summary>
    /// While true, Update moves cam back toward the player's main camera; it is cleared once the
    /// camera arrives.
    /// </summary>
    public bool zoomOff;
    /// <summary>
    /// Units per second for the glide; the rotation speed in Update is derived from it.
    /// </summary>
    public float zoomSpeed;
    public Camera mainCamera;
    public Transform carEnterPos;
    public Animator carDoor;
    public Animator carDoor2;
    /// <summary>
    /// Set when entry starts; ExitCarMethod does nothing unless it is set, and closeZoomOn needs it
    /// to hand over control.
    /// </summary>
    public bool tryEnterCar;
    /// <summary>
    /// Set once cam reaches the seat point and cleared once it returns to the player.
    /// </summary>
    public bool enteredCar;
    public Transform carTransform;
    public Transform cameraPivot;
    public Transform playerSpawnPos;
    public Transform playerSpawnPos2;
    /// <summary>
    /// World positions that playerSpawnPos and playerSpawnPos2 are snapped back to when
    /// OpenFreezeAndCamera parents them to the car again.
    /// </summary>
    public Transform playerSpawnPosSaved;
    public Transform playerSpawnPosSaved2;
    public RotateMoveCamera rotateMoveCamera;
    public Animator carKey;
    public Sway sway;
    public float exitEulerAnglesY;
    public Transform carDoorRay;
    public Transform carDoorRay2;
    /// <summary>
    /// Layers tested by the two door rays; a hit from carDoorRay makes the exit use carDoor2 and
    /// playerSpawnPos2.
    /// </summary>
    public LayerMask carDorLayers;
    RaycastHit carDoorHit;
    RaycastHit carDoorHit2;
    public CameraShake cameraShake;
    public Animator carInfo;
    public GameObject playerIcon;


    /// <summary>
    /// Finishes an exit. Rendering and audio go back to mainCamera, the player is unfrozen and both
    /// zoom flags are cleared. The spawn points and this object are then parented to the car again,
    /// which undoes the detachment done in ExitCar.
    /// </summary>
    public void OpenFreezeAndCamera()
    {
        cam.enabled = false;
        // The car camera's listener is turned off before the main one is turned on, so two
        // listeners are never enabled together here.
        cam.GetComponent<AudioListener>().enabled = false;
        mainCamera.GetComponent<AudioListener>().enabled = true;
        mainCamera.enabled = true;

        PlayerController.Instance.freezed = false;
        zoomOff = false;
        zoomOn = false;

        playerSpawnPos.parent = carTransform;
        playerSpawnPos.position = playerSpawnPosSaved.position;
        playerSpawnPos2.parent = carTransform;
        playerSpawnPos2.position = playerSpawnPosSaved2.position;
        transform.parent = carTransform;
    }

    /// <summary>
    /// The NaughtyAttributes button lets this be run from the Inspector as well as from game code.
    /// </summary>
    [Button("EnterCar")]
    public void EnterCarMethod() 
    {
        // The player stays frozen until OpenFreezeAndCamera runs at the end of an exit.
        PlayerController.Instance.freezed = true;
        StartCoroutine(EnterCar());

        tryEnterCar = true;
        // Hides the player's stats panel and opens the car info panel; ExitCarMethod closes
        // carInfo again.
        PlayerController.Instance.playerStats.SetBool("on", false);
        carInfo.SetBool("open",true);
    }

    /// <summary>
    /// Opens the driver door and waits 0.2 s, then switches rendering and audio to cam. cam is
    /// parented to cameraPivot with zero local position and rotation so it starts exactly at the
    /// pivot's pose. It is then parented to the car, keeping that world pose, so it moves with the
    /// car during the glide.
    /// </summary>
    IEnumerator EnterCar() 
    {
        carDoor.SetBool("open",true);
        yield return new WaitForSeconds(0.2f);
        CarManager.Instance.rearWheelDrive.handIKController.OpenHand();
        cam.transform.parent = cameraPivot;
        cam.transform.localPosition = new Vector3(0, 0, 0);
        cam.transform.localEulerAngles = new Vector3(0, 0, 0);
        cam.enabled = true;
        cam.GetComponent<AudioListener>().enabled = true;


        mainCamera.GetComponent<AudioListener>().enabled = false;
        mainCamera.enabled = false;

        cam.transform.parent = carTransform;
        // Starts the glide that Update performs toward carEnterPos.
        zoomOn = true;
        playerIcon.SetActive(true);
        PlayerController.Instance.playerIcon.SetActive(false);
        // HUD navigation now follows the car and the car camera instead of the player.
        HudNavigationManager.Instance.ChangeHudNavigationBase(CarManager.Instance.rearWheelDrive.transform,cam);
        yield return new WaitForSeconds(1.5f);
        // After another 1.5 s, fuel of 20 or less shows a low-fuel line in the saved language; a
        // language value not in this list shows nothing.
        if (CarManager.Instance.rearWheelDrive.fuel <= 20)
        {
        if (PlayerPrefs.GetString("language") == "english")
        {
            CharacterInfo.Instance.Generate("Soon gasoline will run out. I have to buy gas.");
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            CharacterInfo.Instance.Generate("不久汽油将用完。 我得买汽油。");
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            CharacterInfo.Instance.Generate("Bientôt, l'essence sera épuisée. Je dois acheter du gaz.");
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            CharacterInfo.Instance.Generate("Bald wird das Benzin ausgehen. Ich muss Benzin kaufen.");
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            CharacterInfo.Instance.Generate("Pronto se acabará la gasolina. Tengo que comprar gasolina.");
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            CharacterInfo.Instance.Generate("Logo a gasolina vai acabar. Eu tenho que comprar gasolina.");
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            CharacterInfo.Instance.Generate("まもなくガソリンがなくなります。 私はガスを買わなければなりません。");
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            CharacterInfo.Instance.Generate("Wkrótce skończy się benzyna. Muszę kupić gaz.");
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            CharacterInfo.Instance.Generate("Скоро закончится бензин. Я должен покупать газ.");
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            CharacterInfo.Instance.Generate("Yakında benzin bitecek. Benzin almalıyım.");
        }
        }
    }

    [Button("Exit Car")]
    public void ExitCarMethod() 
    {
    // A second exit call before a new entry does nothing, because tryEnterCar is cleared below.
    if (tryEnterCar)
    {
        // Camera control and sway are turned off before the glide back; closeZoomOn turned them on
        // after entry.
        sway.enabled = false;
        zoomOn = false;
        StartCoroutine(ExitCar());

        tryEnterCar = false;
        rotateMoveCamera.enabled = false;
        // Clearing the key's start flag lets StartCar run the ignition again, and driveable false
        // stops driving at once.
        carKey.SetBool("start",false);
        CarManager.Instance.rearWheelDrive.driveable = false;
        carInfo.SetBool("open",false);

    }
    }

    /// <summary>
    /// Chooses the exit side with a 0.7 unit ray from carDoorRay. A hit opens carDoor2 and places
    /// the player at playerSpawnPos2; no hit opens carDoor and uses playerSpawnPos. The car's
    /// rigidbody is made kinematic when either ray hits, and is released again after the 2.2 s of
    /// waits below.
    /// </summary>
    IEnumerator ExitCar() 
    {
        CarManager.Instance.rearWheelDrive.handIKController.CloseHand();
        // On a miss the hit info has no transform, which is what the null checks test.
        Physics.Raycast(carDoorRay.transform.position, carDoorRay.transform.forward, out carDoorHit, 0.7f, carDorLayers);
        if (carDoorHit.transform != null)
        {
            CarManager.Instance.rearWheelDrive.myRigidbody.isKinematic = true;
            carDoor2.SetBool("open",true);
        }
        else 
        {
        carDoor.SetBool("open",true);
        Physics.Raycast(carDoorRay2.transform.position, carDoorRay2.transform.forward, out carDoorHit2, 0.7f, carDorLayers);
        if (carDoorHit2.transform != null)
        {
        CarManager.Instance.rearWheelDrive.myRigidbody.isKinematic = true;
        }
        }
        // Detaching the spawn points and this object keeps them from being carried by the car
        // while the player is outside; OpenFreezeAndCamera attaches them again.
        playerSpawnPos.parent = null;
        playerSpawnPos2.parent = null;
        transform.parent = null;
        // The same ray is cast again to pick the spawn point, so the player leaves by the door
        // opened above as long as the ray result has not changed.
        Physics.Raycast(carDoorRay.transform.position, carDoorRay.transform.forward, out carDoorHit, 0.7f, carDorLayers);
        if (carDoorHit.transform != null)
        {
          PlayerController.Instance.SetNewPositionAndRotation(playerSpawnPos2);
        }
        else
        {
          PlayerController.Instance.SetNewPositionAndRotation(playerSpawnPos);
        }
        



        // zoomOff starts 0.2 s after the player is placed, so cam glides toward the player's
        // camera at its new position.
        yield return new WaitForSeconds(0.2f);
        zoomOff = true;
        zoomOn = false;
        yield return new WaitForSeconds(2);
        // After 2 more seconds the car physics is released, and the map icon and HUD navigation
        // switch back to the player.
        CarManager.Instance.rearWheelDrive.myRigidbody.isKinematic = false;
        playerIcon.SetActive(false);
        PlayerController.Instance.playerIcon.SetActive(true);
        HudNavigationManager.Instance.ChangeHudNavigationBase(PlayerController.Instance.transform,mainCamera);
    }

    /// <summary>
    /// Invoked 1 s after cam reaches the seat. Camera control and sway are enabled only if the
    /// player is seated and no exit has begun, since ExitCarMethod clears tryEnterCar.
    /// </summary>
    void closeZoomOn() 
    {
        zoomOn = false;
        if (enteredCar && tryEnterCar) 
        {
            rotateMoveCamera.enabled = true;
        sway.enabled = true;
        }
    } 


    public void StartCar()
    {
        // The key animator's start flag blocks repeated ignition; in this class only ExitCarMethod
        // clears it.
        if (!carKey.GetBool("start"))
        {
        CarManager.Instance.rearWheelDrive.CarIgnition();
        StartCoroutine(CarTryingStart());
        carKey.SetBool("start", true);
        // The car becomes driveable 1 s later, after both 0.5 s phases of CarTryingStart.
        Invoke("startCompleted", 1f);
        }
    }

    /// <summary>
    /// Runs the starting effect in two 0.5 s phases, first tryingtoCarStart and then
    /// tryingtoCarStart2, and ends with both false.
    /// </summary>
    IEnumerator CarTryingStart() 
    {
        CarManager.Instance.rearWheelDrive.tryingtoCarStart = true;
        yield return new WaitForSeconds(0.5f);
        CarManager.Instance.rearWheelDrive.tryingtoCarStart = false;
        CarManager.Instance.rearWheelDrive.tryingtoCarStart2 = true;
        yield return new WaitForSeconds(0.5f);
        CarManager.Instance.rearWheelDrive.tryingtoCarStart = false;
        CarManager.Instance.rearWheelDrive.tryingtoCarStart2 = false;
    }

    void startCompleted() 
    {
        CarManager.Instance.rearWheelDrive.driveable = true;
    }
    void Update() 
    {
        if (zoomOn) 
        {
            // Position moves at zoomSpeed units per second and rotation at 66 × zoomSpeed degrees
            // per second; with zoomSpeed 2 that is 2 units/s and 132°/s.
            cam.transform.position = Vector3.MoveTowards(cam.transform.position, carEnterPos.position, zoomSpeed * Time.deltaTime);
            cam.transform.rotation = Quaternion.RotateTowards(cam.transform.rotation, carEnterPos.rotation, 33f * zoomSpeed * 2 * Time.deltaTime);

            // The seat counts as reached within 0.05 units. This branch runs every frame until
            // zoomOn is cleared, so closeZoomOn can be queued more than once; repeated calls set
            // the same state.
            if (Vector3.Distance(cam.transform.position, carEnterPos.transform.position) <= 0.05f)
            {
                carDoor.SetBool("open",false);
                carDoor2.SetBool("open",false);
                enteredCar = true;
                PlayerController.Instance.playerRay.crosshair.enabled = false;
                Invoke("closeZoomOn",1f);
            }

        }
        if (zoomOff)
        {
            cam.transform.position = Vector3.MoveTowards(cam.transform.position, PlayerController.Instance.playerRay.playerMainCamera.transform.position, zoomSpeed * Time.deltaTime);
            // The return rotation uses 80 × zoomSpeed degrees per second, faster than the 66 ×
            // zoomSpeed used on entry.
            cam.transform.rotation = Quaternion.RotateTowards(cam.transform.rotation, PlayerController.Instance.playerRay.playerMainCamera.transform.rotation, 40f * zoomSpeed * 2 * Time.deltaTime);
            // The arrival threshold here is 0.1 units, looser than the 0.05 used on entry; on
            // arrival the main camera is restored and the crosshair shown again.
            if (Vector3.Distance(cam.transform.position, PlayerController.Instance.playerRay.playerMainCamera.transform.position) < 0.1f)
            {
                OpenFreezeAndCamera();
                zoomOff = false;
                carDoor.SetBool("open",false);
                carDoor2.SetBool("open",false);
                enteredCar = false;
                PlayerController.Instance.playerRay.crosshair.enabled = true;
            }
        }
    }
}
