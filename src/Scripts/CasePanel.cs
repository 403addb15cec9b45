/*
 * A UI panel that edits one Case through ten named Slot fields. OpenCase copies the case's parts
 * into the slots, pushes the case's durability into the shared slots and refreshes the slot
 * visuals. Update rewrites each part label every frame from its slot. SyncCaseSlots copies the
 * slot items back to the case, recomputes its stats and then releases it. Because activeCase is
 * cleared there, OpenCase must run again before the next sync.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
using DG.Tweening;

public class CasePanel : MonoBehaviour
{
    /// <summary>
    /// normalColor marks an empty slot's label, and hasItemColor marks a filled one.
    /// </summary>
    public Color normalColor;
    public Color hasItemColor;
    public Text caseNameTxt;
    public Slot mainboard;
    public Slot cpu;
    public Slot displayCard1;
    public Slot displayCard2;
    public Slot ssd1;
    public Slot ssd2;
    public Slot ram1;
    public Slot ram2;
    public Slot ram3;
    public Slot ram4;
    /// <summary>
    /// CleanSlot and SetAllSlots walk this array, not the named fields, so they reach only the
    /// slots assigned here in the inspector.
    /// </summary>
    public Slot[] caseSlots;
    /// <summary>
    /// Set by OpenCase and nulled by SyncCaseSlots.
    /// </summary>
    [ReadOnly]
    public Case activeCase;
    public Text mainBoardNameTxt;
    public Text cpuNameTxt;
    public Text displayCard1NameTxt;
    public Text displayCard2NameTxt;
    public Text ssd1NameTxt;
    public Text ssd2NameTxt;
    public Text ram1NameTxt;
    public Text ram2NameTxt;
    public Text ram3NameTxt;
    public Text ram4NameTxt;

    // The case the player opens: its parts go into the slots, with their durability.
    public void OpenCase(Case pcCase)
    {
        // Set first, so a later SyncCaseSlots writes back into this same case. Empty parts leave
        // their slots holding null.
        activeCase = pcCase;
        mainboard.myItem = pcCase.mainboard;
        cpu.myItem = pcCase.cpu;
        displayCard1.myItem = pcCase.displayCard1;
        displayCard2.myItem = pcCase.displayCard2;
        ssd1.myItem = pcCase.ssd1;
        ssd2.myItem = pcCase.ssd2;
        ram1.myItem = pcCase.ram1;
        ram2.myItem = pcCase.ram2;
        ram3.myItem = pcCase.ram3;
        ram4.myItem = pcCase.ram4;
        // Durability goes into the shared slots before the slots are refreshed.
        pcCase.OpenCasePanelLoadDurability();
        SetAllSlots();
    }

    /// <summary>
    /// Empties and refreshes only the slots in caseSlots. It neither writes back to activeCase nor
    /// clears it.
    /// </summary>
    public void CleanSlot()
    {
        foreach(var slot in caseSlots)
        {
            slot.myItem = null;
            slot.SetSlot();
        }
    }

    /// <summary>
    /// Each label shows the slot item's showdItemName in hasItemColor, or a fixed placeholder in
    /// normalColor when the slot is empty.
    /// </summary>
    void Update()
    {
        if(mainboard.myItem != null)
        {
            mainBoardNameTxt.text = mainboard.myItem.showdItemName;
            mainBoardNameTxt.color = hasItemColor;
        }
        else
        {
            mainBoardNameTxt.text = "Mainboard";
            mainBoardNameTxt.color = normalColor;
        }
        if(cpu.myItem != null)
        {
            cpuNameTxt.text = cpu.myItem.showdItemName;
            cpuNameTxt.color = hasItemColor;
        }
        else
        {
            cpuNameTxt.text = "Cpu";
            cpuNameTxt.color = normalColor;
        }
        if(displayCard1.myItem != null)
        {
            displayCard1NameTxt.text = displayCard1.myItem.showdItemName;
            displayCard1NameTxt.color = hasItemColor;
        }
        else
        {
            displayCard1NameTxt.text = "Display Card x1";
            displayCard1NameTxt.color = normalColor;
        }
        if(displayCard2.myItem != null)
        {
            displayCard2NameTxt.text = displayCard2.myItem.showdItemName;
            displayCard2NameTxt.color = hasItemColor;
        }
        else
        {
            displayCard2NameTxt.text = "Display Card x2";
            displayCard2NameTxt.color = normalColor;
        }
        if(ssd1.myItem != null)
        {
            ssd1NameTxt.text = ssd1.myItem.showdItemName;
            ssd1NameTxt.color = hasItemColor;
        }
        else
        {
            ssd1NameTxt.text = "SSD-HDD";
            ssd1NameTxt.color = normalColor;
        }
        if(ssd2.myItem != null)
        {
            ssd2NameTxt.text = ssd2.myItem.showdItemName;
            ssd2NameTxt.color = hasItemColor;
        }
        else
        {
            ssd2NameTxt.text = "SSD-HDD";
            ssd2NameTxt.color = normalColor;
        }
        if(ram1.myItem != null)
        {
            ram1NameTxt.text = ram1.myItem.showdItemName;
            ram1NameTxt.color = hasItemColor;
        }
        else
        {
            ram1NameTxt.text = "Ram";
            ram1NameTxt.color = normalColor;
        }
        if(ram2.myItem != null)
        {
            ram2NameTxt.text = ram2.myItem.showdItemName;
            ram2NameTxt.color = hasItemColor;
        }
        else
        {
            ram2NameTxt.text = "Ram";
            ram2NameTxt.color = normalColor;
        }
        if(ram3.myItem != null)
        {
            ram3NameTxt.text = ram3.myItem.showdItemName;
            ram3NameTxt.color = hasItemColor;
        }
        else
        {
            ram3NameTxt.text = "Ram";
            ram3NameTxt.color = normalColor;
        }
        if(ram4.myItem != null)
        {
            ram4NameTxt.text = ram4.myItem.showdItemName;
            ram4NameTxt.color = hasItemColor;
        }
        else
        {
            ram4NameTxt.text = "Ram";
            ram4NameTxt.color = normalColor;
        }
    }

    /// <summary>
    /// Each branch amounts to copying the slot's item, null included, into the matching case field.
    /// activeCase must be non-null here, so OpenCase must have run since the last sync.
    /// </summary>
    public void SyncCaseSlots()
    {
        if(mainboard.myItem != null)
        {
            activeCase.mainboard = mainboard.myItem;
        }
        else
        {
            activeCase.mainboard = null;
        }
        if(cpu.myItem != null)
        {
            activeCase.cpu = cpu.myItem;
        }
        else
        {
            activeCase.cpu = null;
        }
        if(displayCard1.myItem != null)
        {
            activeCase.displayCard1 = displayCard1.myItem;
        }
        else
        {
            activeCase.displayCard1 = null;
        }
        if(displayCard2.myItem != null)
        {
            activeCase.displayCard2 = displayCard2.myItem;
        }
        else
        {
            activeCase.displayCard2 = null;
        }
        if(ssd1.myItem != null)
        {
            activeCase.ssd1 = ssd1.myItem;
        }
        else
        {
            activeCase.ssd1 = null;
        }
        if(ssd2.myItem != null)
        {
            activeCase.ssd2 = ssd2.myItem;
        }
        else
        {
            activeCase.ssd2 = null;
        }
        if(ram1.myItem != null)
        {
            activeCase.ram1 = ram1.myItem;
        }
        else
        {
            activeCase.ram1 = null;
        }
        if(ram2.myItem != null)
        {
            activeCase.ram2 = ram2.myItem;
        }
        else
        {
            activeCase.ram2 = null;
        }
        if(ram3.myItem != null)
        {
            activeCase.ram3 = ram3.myItem;
        }
        else
        {
            activeCase.ram3 = null;
        }
        if(ram4.myItem != null)
        {
            activeCase.ram4 = ram4.myItem;
        }
        else
        {
            activeCase.ram4 = null;
        }

        // Stats are recomputed from the new parts, with durability read from the shared slots;
        // caseValue is not recomputed here.
        activeCase.SetCaseStats();
        // Releasing the case means later slot edits cannot reach it until it is opened again.
        activeCase = null;
    }

    /// <summary>
    /// Refreshes every slot in caseSlots without changing their items.
    /// </summary>
    public void SetAllSlots()
    {
        foreach(var slot in caseSlots)
        {
            slot.SetSlot();
        }
    }
}
