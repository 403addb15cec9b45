/*
 * Connects the washing-machine UI to whichever WashingMachine is open in currentWashingMachine.
 * LoadFridge copies the machine's items and durations into the three UI slots and shows the panel.
 * StartWM copies the slots back into the machine and starts it, while CloseFridge copies them back
 * and forgets the machine. Update shows the remaining seconds; once the open machine's timer is at
 * or below zero, it restores the idle UI, zeroes every washing slot's durability and resets the
 * timer to 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class WashingMachineManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last manager to wake is the one other code reaches.
    /// </summary>
    public static WashingMachineManager Instance;
    public WashingMachine currentWashingMachine;

    public GameObject closedStatus;
    public GameObject workingStatus;

    public GameObject workingObj;

    public Text timerTxt;

    public Button washBtn;

    public Slot washingMachine1;
    public Slot washingMachine2;
    public Slot washingMachine3;

    /// <summary>
    /// Slots cleared by ClearWashingSLots, refreshed by LoadFridge and zeroed when a wash finishes.
    /// washingMachine1 to 3 are the slots copied to and from the machine's item fields.
    /// </summary>
    public Slot[] washingSlots;

    private void Awake()
    {
        Instance = this;
    }

    public void ClearWashingSLots()
    {
        foreach (Slot slot in washingSlots)
        {
            slot.myItem = null;
            slot.SetSlot();
        }
    }
    void Update()
    {
        if (currentWashingMachine != null)
        {
            if (currentWashingMachine.machineIsStarting)
            {
                // F0 rounds to whole seconds, so 37.6 seconds left shows as 38.
                timerTxt.text = currentWashingMachine.machineWashTimer.ToString("F0");
            }
            else
            {
                timerTxt.text = string.Empty;
            }

            // Only the open machine is checked, so a machine that finished while closed is handled
            // in a later frame in which it is open.
            if (currentWashingMachine.machineWashTimer <= 0)
            {
                workingObj.SetActive(false);
                workingStatus.SetActive(false);
                closedStatus.SetActive(true);
                washBtn.interactable = true;

                foreach (Slot slot in washingSlots)
                {
                    slot.durability = 0;
                }
                // Resetting the timer to 100 stops this block from running again on the next
                // frame.
                currentWashingMachine.machineWashTimer = 100f;
            }
        }
        else
        {
            timerTxt.text = string.Empty;
        }

    }

    /// <summary>
    /// currentWashingMachine must be set, since it is dereferenced without a check. An empty UI
    /// slot clears the machine's item but leaves that slot's old duration.
    /// </summary>
    public void StartWM()
    {
        if (washingMachine1.myItem != null)
        {
            currentWashingMachine.item1 = washingMachine1.myItem;
            currentWashingMachine.durationSlot1 = washingMachine1.durability;
        }
        else
        {
            currentWashingMachine.item1 = null;
        }

        if (washingMachine2.myItem != null)
        {
            currentWashingMachine.item2 = washingMachine2.myItem;
            currentWashingMachine.durationSlot2 = washingMachine2.durability;
        }
        else
        {
            currentWashingMachine.item2 = null;
        }

        if (washingMachine3.myItem != null)
        {
            currentWashingMachine.item3 = washingMachine3.myItem;
            currentWashingMachine.durationSlot3 = washingMachine3.durability;
        }
        else
        {
            currentWashingMachine.item3 = null;
        }

        currentWashingMachine.StartWashMachine();

        // StartWashMachine only starts when an item is present, so the working UI is switched on
        // under the same condition.
        if (!currentWashingMachine.WashingMachineIsEmpty())
        {
            workingObj.SetActive(true);
            workingStatus.SetActive(true);
            closedStatus.SetActive(false);
            washBtn.interactable = false;
        }
    }

    /// <summary>
    /// Performs the same copy as StartWM without starting the machine. currentWashingMachine is
    /// cleared afterwards whether or not one was open.
    /// </summary>
    public void CloseFridge()
    {
        if (currentWashingMachine != null)
        {
            if (washingMachine1.myItem != null)
            {
                currentWashingMachine.item1 = washingMachine1.myItem;
                currentWashingMachine.durationSlot1 = washingMachine1.durability;
            }
            else
            {
                currentWashingMachine.item1 = null;
            }

            if (washingMachine2.myItem != null)
            {
                currentWashingMachine.item2 = washingMachine2.myItem;
                currentWashingMachine.durationSlot2 = washingMachine2.durability;
            }
            else
            {
                currentWashingMachine.item2 = null;
            }

            if (washingMachine3.myItem != null)
            {
                currentWashingMachine.item3 = washingMachine3.myItem;
                currentWashingMachine.durationSlot3 = washingMachine3.durability;
            }
            else
            {
                currentWashingMachine.item3 = null;
            }
        }

        currentWashingMachine = null;
    }
    /// <summary>
    /// Only occupied machine slots are written into the UI. A UI slot whose machine slot is null
    /// keeps whatever item it already holds.
    /// </summary>
    public void LoadFridge()
    {
        if (currentWashingMachine != null)
        {
            if (currentWashingMachine.item1 != null)
            {
                washingMachine1.myItem = currentWashingMachine.item1;
                washingMachine1.durability = currentWashingMachine.durationSlot1;
                washingMachine1.SetSlot();
            }

            if (currentWashingMachine.item2 != null)
            {
                washingMachine2.myItem = currentWashingMachine.item2;
                washingMachine2.durability = currentWashingMachine.durationSlot2;
                washingMachine2.SetSlot();
            }

            if (currentWashingMachine.item3 != null)
            {
                washingMachine3.myItem = currentWashingMachine.item3;
                washingMachine3.durability = currentWashingMachine.durationSlot3;
                washingMachine3.SetSlot();
            }

            // The wash button and status objects mirror machineIsStarting, so a running wash
            // cannot be started again from this panel.
            if (currentWashingMachine.machineIsStarting)
            {
                workingObj.SetActive(true);
                workingStatus.SetActive(true);
                closedStatus.SetActive(false);
                washBtn.interactable = false;
            }
            else
            {
                workingObj.SetActive(false);
                workingStatus.SetActive(false);
                closedStatus.SetActive(true);
                washBtn.interactable = true;
            }
        }

        foreach(Slot slot in washingSlots)
        {
            slot.SetSlot();
        }
        // Shows the washing machine panel through the object held by PlayerController.Instance.
        PlayerController.Instance.washingMachine.SetActive(true);
    }
}
