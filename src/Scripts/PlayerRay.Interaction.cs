/*
 * Handles what the player looks at and moves items between the world and the hand. Each frame,
 * Update casts a short ray from the camera, updates the crosshair and tips, and sends E presses to
 * Use, which runs the first action whose tag or component matches. Taking, placing, eating and
 * swapping all go through HandItemAdded, HandItemExit or HandItemChange, which start timed
 * coroutines that set or clear the hand model. The hand model is found by matching the item name
 * in ItemGroups, and the group's index picks the hand position. State shared across frames is
 * handedItem, buildableItem, quaterionY, _takeItemTimer and inventory.HandSlot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PlayerRay : MonoBehaviour
{
    public void HandItemChange(Item _changeItem,Item _item)
    {
        // The coroutine plays the bag sound, waits two seconds, then removes the old model and
        // adds the new one; handitemdelayedAdded hides the bar when it finishes.
        StartCoroutine(handitemdelayedChange(_changeItem, _item));
        handProgressBarObj.SetActive(true);
    }
  
  public void HandItemAdded(Item _item, float _delay = 2f, bool isLoading = false, Parts _placed = null)
    {
        // The bar shows only for longer delays, so the 0.01 second delays used for instant swaps
        // never flash it.
        if(_delay > 1f)
        {
            handProgressBarObj.SetActive(true);
        }
        
        StartCoroutine(handitemdelayedAdded(_item, _delay, _placed));
        // Loading skips the bag sound; the if/else below belongs to this if because there are no
        // braces.
        if(!isLoading)
            if (UnityEngine.Random.value > 0.5)
            {
                AudioManager.Instance.PlaySound(AudioManager.Instance.handbag1Sfx, 0.25f);
            }
            else
            {
                AudioManager.Instance.PlaySound(AudioManager.Instance.handbag2Sfx, 0.25f);
            }
    }

    public void HandItemExit(Item _item, float delay = 2f)
    {
        handProgressBarObj.SetActive(true);
        StartCoroutine(handitemdelayedExit(_item, delay));
        if (UnityEngine.Random.value > 0.5)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.handbag1Sfx, 0.25f);
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.handbag2Sfx, 0.25f);
        }
    }

    IEnumerator handitemdelayedChange(Item _changeItem, Item _item)
    {
        if (UnityEngine.Random.value > 0.5)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.handbag1Sfx, 0.25f);
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.handbag2Sfx, 0.25f);
        }
        
        // After the wait, the exit and the add both start with a 0.01 second delay, so the old and
        // new models change over within a few frames.
        yield return new WaitForSeconds(2f);
        StartCoroutine(handitemdelayedExit(_changeItem,0.01f));
        StartCoroutine(handitemdelayedAdded(_item, 0.01f));
    }

    // The item's model goes from its group of prefabs to that group's hand position (the ones handitemdelayedExit empties);
    // a placed thing that is taken back goes there itself, with what it holds and its save slot.
    IEnumerator handitemdelayedAdded(Item _item, float delay, Parts _placed = null)
    {
        yield return new WaitForSeconds(delay);
        // Hides the bar that HandItemAdded or HandItemChange showed before the wait.
        handProgressBarObj.SetActive(false);
        Parts[][] itemGroups = ItemGroups();
        // Index i must match the group at the same index in ItemGroups. The UPS group at index 9
        // also uses caseHandPos, and the misc group uses minerHand.
        Transform[] handPositions =
        {
            tableHandPos, caseHandPos, keyboardHandPos, mouseHandPos, monitorHandPos, chairHandPos, microphoneHandPos, gameConsoleHand,
            joystickHand, caseHandPos, drinkHandPos, mousePadHandPos, cameraHandPos, aircondhandpos, ceilingFanHandPos, headsetHandPos,
            vrHandPos, ventHandPos, softBoxhand, greenBoxhand, picturesHand, posterHandPos, displayCardHandPos, cpuhandPos,
            ramHandPos, mainboardHandPos, hddHandPos, tvTableHand, sofaTableHand, fireplaceHand, tvHandPos, fridgeHandPos, wmHandPos,
            shelfHandPos, bathtubHand, bedHandPos, bedstool, vaseDecorHand, toyHand, lampHand, toiletHand, foodHand,
            clothHand, minerHand, syringeHand
        };
        for (int i = 0; i < itemGroups.Length; i++)
        {
            foreach (Parts part in itemGroups[i])
            {
                // The first group and prefab whose name matches wins; with no match nothing is
                // made and handedItem keeps its old value.
                if (part.item.itemName == _item.itemName)
                {
                    if (_placed == null)
                    {
                        handedItem = Instantiate(part, handPositions[i]);
                        yield break;
                    }
                    // Passing false keeps local values rather than world ones, so copying the
                    // prefab's local pose puts the placed object where a new instance would sit.
                    _placed.transform.SetParent(handPositions[i], false);
                    _placed.transform.localPosition = part.transform.localPosition;
                    _placed.transform.localRotation = part.transform.localRotation;
                    handedItem = _placed;
                    yield break;
                }
            }
        }
    }

    Parts[][] ItemGroups()
    {
        // A new array is built on each call. Its order is the contract with handPositions in
        // handitemdelayedAdded, so adding a group means adding a hand position at the same index.
        return new[]
        {
            tableItems, caseItems, keyboardItems, mouseItems, monitorItems, chairItems, microphoneItems, gameConsoles,
            joysticks, upsItems, drinkItems, mousePadItems, webcamItems, airCondiItems, ceilingFanItems, headsetItems,
            vrHeadsetItems, ventItems, softBoxItems, greenBoxItems, picturesItems, posterItems, displayCardItems, cpuItems,
            ramItems, mainboardItems, hddItems, tvTableItems, sofaItems, fireplaceItems, tvItems, fridgeItems, wmItems,
            shelfItems, bathTubItems, bedItems, bedStoolItems, vaseDecorItems, toyItems, lampItems, toiletItems, foodItems,
            clothItems, miscItems, syringeItems
        };
    }

    // The prefab of the item of that name, which a save slot puts back.
    public Parts ItemPrefab(string itemName)
    {
        foreach (Parts[] group in ItemGroups())
        {
            foreach (Parts part in group)
            {
                if (part.item.itemName == itemName)
                {
                    return part;
                }
            }
        }
        // Reached when no group has a prefab of that name.
        return null;
    }

    // The look and the keys: what the camera points at is named under the crosshair with its tips; E uses it or takes it
    // into the hand (holding E takes a placed thing back), F puts the hand item down where the camera points (shown green
    // while it can go there, red while not) turned by R, the left mouse button eats the food in the hand; Escape leaves the PC.
    void Update()
    {
        // Undoes what Use does for a running monitor: it leaves the computer view and unfreezes
        // the player.
        if (computerCamera.zoomOn && Input.GetKeyDown(KeyCode.Escape))
        {
            computerCamera.zoomOn = false;
            computerCameraObj.gameObject.SetActive(false);
            playerMainCamera.SetActive(true);
            playerController.freezed = false;
        }
        // While the player is frozen no ray is cast, so info stays null and every look tip is
        // hidden. The ray reaches 3 units and only hits hitLayer.
        bool looking = !playerController.freezed && Physics.Raycast(cam.position, cam.forward, out hit, 3f, hitLayer);
        ItemInfo info = looking ? hit.collider.GetComponent<ItemInfo>() : null;
        Door door = info != null ? info.GetComponent<Door>() : null;
        iteminfoTxt.text = info != null ? info.showedName : string.Empty;
        crosshair.sprite = info != null ? bigBall : smallBall;
        useHandInfo.SetActive(info != null);
        lockedUnlockedPanel.SetActive(door != null);
        lockedUI.SetActive(door != null && door.isLocked);
        unlockedUI.SetActive(door != null && !door.isLocked);

        // SaveObjectMaterial runs once for each new hand model, before any green or red tint, so
        // MakeMeshNormalMaterial can restore it when the item is placed.
        if (buildableItem != handedItem)
        {
            buildableItem = handedItem;
            if (buildableItem != null)
            {
                SaveObjectMaterial();
            }
        }
        buildHandInfo.SetActive(buildableItem != null);
        rotateInfo.SetActive(buildableItem != null);
        if (buildableItem != null)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                // The yaw adds up and is not reset here: two presses give 90 degrees, eight give
                // 360, and the angle carries over to the next item.
                quaterionY += 45f;
            }
            if (looking)
            {
                MakeMeshGreen();
            }
            else
            {
                MakeMeshRed();
            }
            if (looking && Input.GetKeyDown(KeyCode.F))
            {
                MakeMeshNormalMaterial();
                // A copy of the hand model is placed at the hit point. The model in the hand goes
                // away through HandItemExit below.
                _MyPartsSaveItem = Instantiate(handedItem, hit.point, Quaternion.Euler(0, quaterionY, 0));
                _MyPartsSaveItem.builded = true;
                _MyPartsSaveItem.durability = inventory.HandSlot.durability;
                // The copy takes the first free save slot and is named after it, such as the item
                // name followed by the slot number. If no slot is free it gets no slot and keeps
                // its clone name.
                foreach (ItemSaver saveSlot in SaveManager.Instance.saveSlots)
                {
                    if (saveSlot.savedItem == null)
                    {
                        saveSlot.savedItem = _MyPartsSaveItem;
                        _MyPartsSaveItem.saveSlot = saveSlot;
                        _MyPartsSaveItem.name = _MyPartsSaveItem.item.itemName + saveSlot.savedNumber;
                        break;
                    }
                }
                // Random.Range with ints excludes the upper bound, so any clip in the array can
                // play.
                AudioManager.Instance.PlaySound(buildCompletedSfx[UnityEngine.Random.Range(0, buildCompletedSfx.Length)]);
                HandItemExit(inventory.HandSlot.myItem, 0.01f);
                inventory.HandSlot.myItem = null;
                inventory.HandSlot.SetSlot();
            }
        }

        Item handItem = inventory.HandSlot.myItem;
        foodInfo.SetActive(handItem != null && handItem.isFood);
        // Eating also needs a model in the hand. The stats are added as they are, with no limit
        // applied here.
        if (handItem != null && handItem.isFood && handedItem != null && Input.GetMouseButtonDown(0))
        {
            PlayerStats.Instance.hunger += handItem.food;
            PlayerStats.Instance.dailyCalories += handItem.calories;
            PlayerStats.Instance.happiness += handItem.happiness;
            InfoManager.Instance.SetInfo("hunger", handItem.food);
            HandItemExit(handItem, 0.01f);
            inventory.HandSlot.myItem = null;
            inventory.HandSlot.SetSlot();
        }

        if (info != null && Input.GetKeyDown(KeyCode.E))
        {
            Use(info, door);
        }

        // Q at a miner opens its pool code panel; the panel's close gives the player back.
        if (info != null && info.GetComponent<BTCMiner>() != null && Input.GetKeyDown(KeyCode.Q))
        {
            MinerManager.Instance.OpenMinerPanel(info.GetComponent<BTCMiner>());
            playerController.freezed = true;
        }

        // Holding E on a placed object with an empty hand takes it back after one second of
        // holding.
        Parts placed = info != null ? info.GetComponent<Parts>() : null;
        if (placed != null && placed.builded && inventory.HandSlot.myItem == null && Input.GetKey(KeyCode.E))
        {
            // The timer restarts only when the name changes, so moving between two placed objects
            // of the same name keeps the count going.
            if (potantialTakeableItemName != placed.item.itemName)
            {
                potantialTakeableItemName = placed.item.itemName;
                _takeItemTimer = 0;
            }
            _takeItemTimer += Time.deltaTime;
            // The timer is used directly as the fill, so the image fills from 0 to 1 over one
            // second.
            takeItemLoadingImage.fillAmount = _takeItemTimer;
            if (_takeItemTimer >= 1f)
            {
                TakeItem(info, placed, null);
                // After the take the hand slot is full, so on later frames the else branch keeps
                // the timer at zero.
                _takeItemTimer = 0;
            }
        }
        else
        {
            _takeItemTimer = 0;
        }
        takeItemProgress.SetActive(_takeItemTimer > 0);
    }

    void Use(ItemInfo info, Door door)
    {
        Parts part = info.GetComponent<Parts>();
        Cardboard box = info.GetComponent<Cardboard>();
        Monitor monitor = info.GetComponent<Monitor>();
        // Only the first matching branch runs, so the order sets priority. The shower branch reads
        // part.item, so a shower needs a Parts component.
        if (info.itemTag == "shower")
        {
            StartCoroutine(Shower(part.item));
        }
        else if (info.itemTag == "toilet")
        {
            StartCoroutine(Toilet());
        }
        else if (info.itemTag == "job")
        {
            // Work starts only in the hour that equals workingHoursStart. The flag says whether
            // energy covers the whole shift: with energySpent 5, start 9 and jobMaxTime 17, it
            // needs at least 40.
            if (jobKing.hourlyWage >= 1 && (int)TimeManager.Instance.time == jobKing.workingHoursStart)
            {
                StartCoroutine(JobIsStart(PlayerStats.Instance.energy >= jobKing.energySpent * (jobKing.jobMaxTime - jobKing.workingHoursStart)));
            }
        }
        else if (door != null)
        {
            if (!door.isLocked && door.interactable)
            {
                Animator doorAnim = door.GetComponent<Animator>();
                // This flips the open flag, then plays the sound that fits the new state.
                doorAnim.SetBool("open", !doorAnim.GetBool("open"));
                if (doorAnim.GetBool("open"))
                {
                    door.OpenSfx();
                }
                else
                {
                    door.CloseSfx();
                }
                door.Interact();
            }
        }
        else if (monitor != null && monitor._table != null && monitor._table._case != null && monitor._table._case.GetComponent<Case>().caseStart)
        {
            // Reached only when the monitor has a table with a case that is running. The computer
            // camera takes the monitor's entry pose, and Escape in Update reverses this.
            _currentActiveMonitor = monitor;
            computerCameraObj.position = monitor.enterCamPos.position;
            computerCameraObj.rotation = monitor.enterCamPos.rotation;
            computerCameraObj.gameObject.SetActive(true);
            playerMainCamera.SetActive(false);
            playerController.freezed = true;
            computerCamera.zoomOn = true;
        }
        else if (info.GetComponent<Case>() != null && info.GetComponent<Case>().caseStart)
        {
            // A running case is shut down; a stopped one opens its panel in the next branch.
            ShutdownCase();
        }
        else if (info.GetComponent<Case>() != null)
        {
            casePanelObj.SetActive(true);
            casePanel.OpenCase(info.GetComponent<Case>());
        }
        else if (info.GetComponent<Fridge>() != null)
        {
            // The old fridge's slots are cleared before the current fridge changes, so the
            // previous contents are not shown with the new ones.
            FridgeManager.Instance.ClearFridgeSLots();
            FridgeManager.Instance.currentFridge = info.GetComponent<Fridge>();
            FridgeManager.Instance.LoadFridge();
        }
        else if (info.GetComponent<WashingMachine>() != null)
        {
            // This is the same clear, set and load order used for the fridge.
            WashingMachineManager.Instance.ClearWashingSLots();
            WashingMachineManager.Instance.currentWashingMachine = info.GetComponent<WashingMachine>();
            WashingMachineManager.Instance.LoadFridge();
        }
        else if (info.GetComponent<Climate>() != null)
        {
            ClimateManager.Instance.SetClimate(info.GetComponent<Climate>());
        }
        else if (info.GetComponent<Light>() != null)
        {
            LightManager.Instance.SetLight(info.GetComponent<Light>());
        }
        else if (info.GetComponent<Trash>() != null)
        {
            playerController.trashPanel.GenerateTrashObjects(info.GetComponent<Trash>());
            playerController.trashPanel.currentAnimator.SetBool("open", true);
        }
        else if (info.GetComponent<BTCMiner>() != null)
        {
            info.GetComponent<BTCMiner>().MinerInteract();
        }
        else if (info.GetComponent<CarGasArea>() != null)
        {
            if (info.GetComponent<CarGasArea>().myCar != null)
            {
                OpenGasolinePanel.Instance.OpenGasoline(info.GetComponent<CarGasArea>().myCar);
                playerController.freezed = true;
            }
        }
        else if (info.GetComponent<MadMosi>() != null)
        {
            TalkingCameraManager.Instance.TalkingCameraSetAndOpen(info.GetComponent<MadMosi>().mosiTalkingPoint);
        }
        else if ((part != null && !part.builded || box != null) && inventory.HandSlot.myItem == null)
        {
            // && binds tighter than ||, so this takes a loose part or any box, and in both cases
            // only with an empty hand.
            TakeItem(info, part, box);
        }
    }

    // A loose thing's model is made anew in the hand; a placed one goes there itself, a running miner switched off first.
    void TakeItem(ItemInfo info, Parts part, Cardboard box)
    {
        // A box always gives durability 0; a part passes its own durability into the hand slot.
        Item taken = box != null ? box.cardboardItem : part.item;
        inventory.AddItemHandSlot(taken, box != null ? 0 : part.durability);
        inventory.HandSlot.SetSlot();
        if (box != null)
        {
            box.OpenedBox();
        }
        if (part != null && part.builded)
        {
            // A miner whose fan is open is toggled off before it moves to the hand.
            if (part.GetComponent<BTCMiner>() != null && part.GetComponent<BTCMiner>().openFan)
            {
                part.GetComponent<BTCMiner>().MinerInteract();
            }
            // Passing the placed part makes handitemdelayedAdded move this object into the hand,
            // keeping its save slot, instead of making a new one.
            HandItemAdded(taken, 2f, false, part);
        }
        else
        {
            HandItemAdded(taken);
            // The model in the hand is a new instance, so the world object, box or loose part, is
            // destroyed.
            Destroy(info.gameObject);
        }
    }
}
