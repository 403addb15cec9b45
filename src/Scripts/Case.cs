/*
 * Holds one PC case's parts as Item references and turns them into a readiness flag, summed stats,
 * a resale-style value and PlayerPrefs entries. Update rechecks readiness every frame. Durability
 * is not kept on the items. It moves between this case's duration fields and the shared
 * AllGameObjets.Instance slots: OpenCasePanelLoadDurability writes the fields into those slots,
 * and SetCaseStats reads them back. LoadCase must therefore run its steps in order: resolve saved
 * names to items, push durations into the shared slots, recompute stats, then recompute value.
 * Every PlayerPrefs key is prefixed with transform.name, so each case's save data is separated
 * only by its GameObject name.
 */
using UnityEngine;
using NaughtyAttributes;
using DG.Tweening;

public class Case : MonoBehaviour
{
    [ReadOnly]
    public Table _table;
    /// <summary>
    /// Rewritten by Update every frame, so a value set from elsewhere lasts at most until the next
    /// frame.
    /// </summary>
    public bool caseReady;
    /// <summary>
    /// Written only by SetCaseValue: the summed part values divided by 5.
    /// </summary>
    public float caseValue;
    /// <summary>
    /// Saved and loaded only together with ssd1; nothing in this class changes it otherwise.
    /// </summary>
    public float hdd1CurrentCapacity;
    public float hdd2CurrentCapacity;
    /// <summary>
    /// A null part means that slot is empty. SaveCase stores each part by itemName, and LoadCase
    /// finds it again by that name in AllGameObjets.Instance.allItems.
    /// </summary>
    [BoxGroup("Case Parts")]
    public Item mainboard;
    [BoxGroup("Case Parts")]
    public Item cpu;
    [BoxGroup("Case Parts")]
    public Item displayCard1;
    [BoxGroup("Case Parts")]
    public Item displayCard2;
    [BoxGroup("Case Parts")]
    public Item ssd1;
    [BoxGroup("Case Parts")]
    public Item ssd2;
    [BoxGroup("Case Parts")]
    public Item ram1;
    [BoxGroup("Case Parts")]
    public Item ram2;
    [BoxGroup("Case Parts")]
    public Item ram3;
    [BoxGroup("Case Parts")]
    public Item ram4;
    /// <summary>
    /// Derived by SetCaseStats and reset to zero at its start, so these only describe the parts
    /// present at its last call.
    /// </summary>
    [BoxGroup("Case Stats")]
    public int totalRam;
    [BoxGroup("Case Stats")]
    public int totaldisplayCardGb;
    [BoxGroup("Case Stats")]
    public int totalHddGb;
    [BoxGroup("Case Stats")]
    public int totalHddSpeed;
    [BoxGroup("Case Stats")]
    public float totalGhz;
    /// <summary>
    /// The name strings are written only by LoadCase, from PlayerPrefs. SaveCase reads names from
    /// the parts themselves, not from these fields.
    /// </summary>
    [BoxGroup("Save Objects")]
    public string mainbordName;
    [BoxGroup("Save Objects")]
    public string cpuName;
    [BoxGroup("Save Objects")]
    public string displayCard1Name;
    [BoxGroup("Save Objects")]
    public string displayCard2Name;
    [BoxGroup("Save Objects")]
    public string ssd1Name;
    [BoxGroup("Save Objects")]
    public string ssd2Name;
    [BoxGroup("Save Objects")]
    public string ram1Name;
    [BoxGroup("Save Objects")]
    public string ram2Name;
    [BoxGroup("Save Objects")]
    public string ram3Name;
    [BoxGroup("Save Objects")]
    public string ram4Name;
    /// <summary>
    /// Per-part durability snapshots. SetCaseStats reads them from the shared slots, and
    /// OpenCasePanelLoadDurability writes them back to those slots.
    /// </summary>
    [BoxGroup("Save Objects")]
    public float mainbordDuration;
    [BoxGroup("Save Objects")]
    public float cpuDuration;
    [BoxGroup("Save Objects")]
    public float displayCard1Duration;
    [BoxGroup("Save Objects")]
    public float displayCard2Duration;
    [BoxGroup("Save Objects")]
    public float ssd1Duration;
    [BoxGroup("Save Objects")]
    public float ssd2Duration;
    [BoxGroup("Save Objects")]
    public float ram1Duration;
    [BoxGroup("Save Objects")]
    public float ram2Duration;
    [BoxGroup("Save Objects")]
    public float ram3Duration;
    [BoxGroup("Save Objects")]
    public float ram4Duration;
    public bool caseStart;

    /// <summary>
    /// Ready only with a mainboard, a CPU, at least one display card, at least one SSD and at least
    /// one RAM stick. Example: mainboard, CPU, displayCard2, ssd1 and ram3 filled gives true;
    /// remove ssd1 and it becomes false.
    /// </summary>
    private void Update()
    {
        if(mainboard != null && cpu != null)
        {
            if(displayCard1 != null || displayCard2 != null)
            {
                if(ssd1 != null || ssd2 != null)
                {
                    if(ram1 != null || ram2 != null || ram3 != null || ram4 != null)
                    {
                        caseReady = true;
                    }
                    else
                    {
                        caseReady = false;
                    }
                }
                else
                {
                    caseReady = false;
                }
            }
            else
            {
                caseReady = false;
            }
        }
        else
        {
            caseReady = false;
        }
    }

    /// <summary>
    /// Rebuilds the totals from the current part fields and copies durability from the matching
    /// shared AllGameObjets slot for each present part. It must run while those slots hold this
    /// case's values, as after OpenCasePanelLoadDurability.
    /// </summary>
    public void SetCaseStats()
    {
        // Zeroing first means a part removed since the last call leaves no stale total or
        // duration; an empty part keeps duration 0.
        totalGhz = 0;
        totalRam =0;
        totaldisplayCardGb = 0;
        totalHddGb =0;
        totalHddSpeed =0;
        mainbordDuration = 0;
        cpuDuration = 0;
        displayCard1Duration = 0;
        displayCard2Duration = 0;
        ssd1Duration = 0;
        ssd2Duration = 0;
        ram1Duration = 0;
        ram2Duration = 0;
        ram3Duration = 0;
        ram4Duration = 0;

        if(cpu != null)
        {
            // totalGhz is the CPU's ghz alone, and stays 0 with no CPU.
            totalGhz = cpu.ghz;
            cpuDuration = AllGameObjets.Instance.cpuSlot.durability;
        }
        if(mainboard != null)
        {
            mainbordDuration = AllGameObjets.Instance.mainboardSlot.durability;
        }
        // Example: cards of 4 and 8 GB give totaldisplayCardGb 12; only displayCard2 at 8 GB gives
        // 8.
        if(displayCard1 != null || displayCard2 != null)
        {
            totaldisplayCardGb = 0;
            if(displayCard1 != null)
            {
                totaldisplayCardGb += displayCard1.displayCardGB;
                displayCard1Duration = AllGameObjets.Instance.displayCard1Slot.durability;
            }
            if(displayCard2 != null)
            {
                totaldisplayCardGb += displayCard2.displayCardGB;
                displayCard2Duration = AllGameObjets.Instance.displayCard2Slot.durability;
            }
        }
        // Example: ram1 at 8 GB and ram3 at 16 GB with ram2 and ram4 empty gives totalRam 24.
        if(ram1 != null || ram2 != null || ram3 != null || ram4 != null)
        {
            totalRam = 0;
            if(ram1 != null)
            {
                totalRam += ram1.ramGB;
                ram1Duration = AllGameObjets.Instance.ram1Slot.durability;
            }
            if(ram2 != null)
            {
                totalRam += ram2.ramGB;
                ram2Duration = AllGameObjets.Instance.ram2Slot.durability;
            }
            if(ram3 != null)
            {
                totalRam += ram3.ramGB;
                ram3Duration = AllGameObjets.Instance.ram3Slot.durability;
            }
            if(ram4 != null)
            {
                totalRam += ram4.ramGB;
                ram4Duration = AllGameObjets.Instance.ram4Slot.durability;
            }
        }
        // Speeds and capacities are summed across both drives. Example: speeds 500 and 300 give
        // totalHddSpeed 800.
        if(ssd1 != null || ssd2 != null)
        {
            totalHddSpeed = 0;
            totalHddGb = 0;
            if(ssd1 != null)
            {
                totalHddSpeed += ssd1.hddSpeed;
                totalHddGb += ssd1.hddCapacity;
                ssd1Duration = AllGameObjets.Instance.hdd1Slot.durability;
            }
            if(ssd2 != null)
            {
                totalHddSpeed += ssd2.hddSpeed;
                totalHddGb += ssd2.hddCapacity;
                ssd2Duration = AllGameObjets.Instance.hdd2Slot.durability;
            }
        }
    }

    /// <summary>
    /// Copies this case's stored durations into the shared slots, so the next SetCaseStats call
    /// reads this case's wear. An empty part's value is 0 after SetCaseStats; after LoadCase alone
    /// it is whatever that field held.
    /// </summary>
    public void OpenCasePanelLoadDurability()
    {
        AllGameObjets.Instance.cpuSlot.durability = 0;
        AllGameObjets.Instance.mainboardSlot.durability = 0;
        AllGameObjets.Instance.displayCard1Slot.durability = 0;
        AllGameObjets.Instance.displayCard2Slot.durability = 0;
        AllGameObjets.Instance.hdd1Slot.durability = 0;
        AllGameObjets.Instance.hdd2Slot.durability = 0;
        AllGameObjets.Instance.ram1Slot.durability = 0;
        AllGameObjets.Instance.ram2Slot.durability = 0;
        AllGameObjets.Instance.ram3Slot.durability = 0;
        AllGameObjets.Instance.ram4Slot.durability = 0;

        AllGameObjets.Instance.cpuSlot.durability = cpuDuration;
        AllGameObjets.Instance.mainboardSlot.durability = mainbordDuration;
        AllGameObjets.Instance.displayCard1Slot.durability = displayCard1Duration;
        AllGameObjets.Instance.displayCard2Slot.durability = displayCard2Duration;
        AllGameObjets.Instance.hdd1Slot.durability = ssd1Duration;
        AllGameObjets.Instance.hdd2Slot.durability = ssd2Duration;
        AllGameObjets.Instance.ram1Slot.durability = ram1Duration;
        AllGameObjets.Instance.ram2Slot.durability = ram2Duration;
        AllGameObjets.Instance.ram3Slot.durability = ram3Duration;
        AllGameObjets.Instance.ram4Slot.durability = ram4Duration;
    }

    /// <summary>
    /// Writes one name key and one duration key per part. An empty part gets an empty name and
    /// duration 0, which LoadCase treats as "no part".
    /// </summary>
    public void SaveCase()
    {
        //MainBoard
        if(mainboard != null)
        {
            // Two cases whose GameObjects share a name read and write the same keys.
            PlayerPrefs.SetString(transform.name + "mainboardName", mainboard.itemName);
            PlayerPrefs.SetFloat(transform.name + "mainboardDuration", mainbordDuration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "mainboardName", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "mainboardDuration", 0);
        }
        //Cpu
        if(cpu != null)
        {
            PlayerPrefs.SetString(transform.name + "cpuName", cpu.itemName);
            PlayerPrefs.SetFloat(transform.name + "cpuDuration", cpuDuration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "cpuName", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "cpuDuration", 0);
        }
        //DisplayCard
        if(displayCard1 != null)
        {
            PlayerPrefs.SetString(transform.name + "displaycardName", displayCard1.itemName);
            PlayerPrefs.SetFloat(transform.name + "displaycard1Duration", displayCard1Duration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "displaycardName", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "displaycard1Duration", 0);
        }
        if(displayCard2 != null)
        {
            PlayerPrefs.SetString(transform.name + "displaycard2Name", displayCard2.itemName);
            PlayerPrefs.SetFloat(transform.name + "displaycard2Duration", displayCard2Duration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "displaycard2Name", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "displaycard2Duration", 0);
        }
        //SSD-HDD
        if(ssd1 != null)
        {
            PlayerPrefs.SetString(transform.name + "ssd1Name", ssd1.itemName);
            PlayerPrefs.SetFloat(transform.name + "ssd1Duration", ssd1Duration);
            // The capacity key is written only while ssd1 is present.
            PlayerPrefs.SetFloat(transform.name + "ssd1CurrentCapacity", hdd1CurrentCapacity);
        }
        else
        {
            // No capacity key is written here, so any capacity saved earlier under that key is
            // kept.
            PlayerPrefs.SetString(transform.name + "ssd1Name", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "ssd1Duration", 0);
        }
        if(ssd2 != null)
        {
            PlayerPrefs.SetString(transform.name + "ssd2Name", ssd2.itemName);
            PlayerPrefs.SetFloat(transform.name + "ssd2Duration", ssd2Duration);
            // Like ssd1, the capacity key is written only while ssd2 is present.
            PlayerPrefs.SetFloat(transform.name + "ssd2CurrentCapacity", hdd2CurrentCapacity);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "ssd2Name", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "ssd2Duration", 0);
        }
        //Ram
        if(ram1 != null)
        {
            PlayerPrefs.SetString(transform.name + "ram1Name", ram1.itemName);
            PlayerPrefs.SetFloat(transform.name + "ram1Duration", ram1Duration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "ram1Name", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "ram1Duration", 0);
        }
        if(ram2 != null)
        {
            PlayerPrefs.SetString(transform.name + "ram2Name", ram2.itemName);
            PlayerPrefs.SetFloat(transform.name + "ram2Duration", ram2Duration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "ram2Name", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "ram2Duration", 0);
        }
        if(ram3 != null)
        {
            PlayerPrefs.SetString(transform.name + "ram3Name", ram3.itemName);
            PlayerPrefs.SetFloat(transform.name + "ram3Duration", ram3Duration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "ram3Name", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "ram3Duration", 0);
        }
        if(ram4 != null)
        {
            PlayerPrefs.SetString(transform.name + "ram4Name", ram4.itemName);
            PlayerPrefs.SetFloat(transform.name + "ram4Duration", ram4Duration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "ram4Name", string.Empty);
            PlayerPrefs.SetFloat(transform.name + "ram4Duration", 0);
        }
    }

    /// <summary>
    /// Restores parts and durations from the keys SaveCase writes, then rebuilds durability, stats
    /// and value. The name keys must match SaveCase exactly; both use "displaycardName" for the
    /// first display card.
    /// </summary>
    public void LoadCase()
    {
        // A missing string key returns an empty string, so a case that was never saved loads as
        // empty.
        mainbordName = PlayerPrefs.GetString(transform.name + "mainboardName");
        cpuName = PlayerPrefs.GetString(transform.name + "cpuName");
        displayCard1Name = PlayerPrefs.GetString(transform.name + "displaycardName");
        displayCard2Name = PlayerPrefs.GetString(transform.name + "displaycard2Name");
        ssd1Name = PlayerPrefs.GetString(transform.name + "ssd1Name");
        ssd2Name = PlayerPrefs.GetString(transform.name + "ssd2Name");
        ram1Name = PlayerPrefs.GetString(transform.name + "ram1Name");
        ram2Name = PlayerPrefs.GetString(transform.name + "ram2Name");
        ram3Name = PlayerPrefs.GetString(transform.name + "ram3Name");
        ram4Name = PlayerPrefs.GetString(transform.name + "ram4Name");
        //Mainboard
        if(!string.IsNullOrEmpty(mainbordName))
        {
            // Linear search; the first item whose itemName matches wins. An empty saved name skips
            // this block and leaves the part field and duration unchanged. A name found in no item
            // also leaves the part unchanged, but the duration is still read.
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == mainbordName)
                {
                    mainboard = myItem;
                    break;
                }
            }
            mainbordDuration = PlayerPrefs.GetFloat(transform.name + "mainboardDuration");
        }
        //Cpu
        if(!string.IsNullOrEmpty(cpuName))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == cpuName)
                {
                    cpu = myItem;
                    break;
                }
            }
            cpuDuration = PlayerPrefs.GetFloat(transform.name + "cpuDuration");
        }
        //displayCard
        if(!string.IsNullOrEmpty(displayCard1Name))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == displayCard1Name)
                {
                    displayCard1 = myItem;
                    break;
                }
            }
            displayCard1Duration = PlayerPrefs.GetFloat(transform.name + "displaycard1Duration");
        }
        if(!string.IsNullOrEmpty(displayCard2Name))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == displayCard2Name)
                {
                    displayCard2 = myItem;
                    break;
                }
            }
            displayCard2Duration = PlayerPrefs.GetFloat(transform.name + "displaycard2Duration");
        }
        //ssd-hdd
        if(!string.IsNullOrEmpty(ssd1Name))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == ssd1Name)
                {
                    ssd1 = myItem;
                    break;
                }
            }
            ssd1Duration = PlayerPrefs.GetFloat(transform.name + "ssd1Duration");
            // Read only when ssd1 has a saved name, which matches when SaveCase writes this key.
            hdd1CurrentCapacity = PlayerPrefs.GetFloat(transform.name + "ssd1CurrentCapacity");
        }
        if(!string.IsNullOrEmpty(ssd2Name))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == ssd2Name)
                {
                    ssd2 = myItem;
                    break;
                }
            }
            ssd2Duration = PlayerPrefs.GetFloat(transform.name + "ssd2Duration");
            // Read only when ssd2 has a saved name, matching the save side.
            hdd2CurrentCapacity = PlayerPrefs.GetFloat(transform.name + "ssd2CurrentCapacity");
        }
        //ram
        if(!string.IsNullOrEmpty(ram1Name))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == ram1Name)
                {
                    ram1 = myItem;
                    break;
                }
            }
            ram1Duration = PlayerPrefs.GetFloat(transform.name + "ram1Duration");
        }
        if(!string.IsNullOrEmpty(ram2Name))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == ram2Name)
                {
                    ram2 = myItem;
                    break;
                }
            }
            ram2Duration = PlayerPrefs.GetFloat(transform.name + "ram2Duration");
        }
        if(!string.IsNullOrEmpty(ram3Name))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == ram3Name)
                {
                    ram3 = myItem;
                    break;
                }
            }
            ram3Duration = PlayerPrefs.GetFloat(transform.name + "ram3Duration");
        }
        if(!string.IsNullOrEmpty(ram4Name))
        {
            foreach (var myItem in AllGameObjets.Instance.allItems)
            {
                if(myItem.itemName == ram4Name)
                {
                    ram4 = myItem;
                    break;
                }
            }
            ram4Duration = PlayerPrefs.GetFloat(transform.name + "ram4Duration");
        }

        // Durations must go into the shared slots first, because SetCaseStats reads them back from
        // there. In the other order, SetCaseStats would copy whatever those slots held and
        // overwrite the loaded durations.
        OpenCasePanelLoadDurability();
        SetCaseStats();
        // Value comes last, so it uses the parts just resolved.
        SetCaseValue();
    }

    /// <summary>
    /// Sums the mainboard, the CPU, one display card, one drive and one RAM stick, then divides by
    /// 5. Example: 100 + 200 + 150 + 50 + 80 = 580, so caseValue is 116.
    /// </summary>
    public void SetCaseValue()
    {
        caseValue = 0;
            if(mainboard != null)
            {
                caseValue += mainboard.itemValue;
            }
            if(cpu != null)
            {
                caseValue += cpu.itemValue;
            }
            // Only the first filled card counts: displayCard2's value is added only when
            // displayCard1 is empty, never both.
            if(displayCard1 != null || displayCard2 != null)
            {
                if(displayCard1 != null)
                {
                    caseValue += displayCard1.itemValue;
                }
                else
                {
                    caseValue += displayCard2.itemValue;
                }
            }
            // Same rule for drives: ssd2 counts only when ssd1 is empty.
            if(ssd1 != null || ssd2 != null)
            {
                if(ssd1 != null)
                {
                    caseValue += ssd1.itemValue;
                }
                else
                {
                    caseValue += ssd2.itemValue;
                }
            }
            // Only the first filled RAM slot in ram1..ram4 order adds its value. Example: ram2 and
            // ram4 filled gives ram2's value only.
            if(ram1 != null || ram2 != null || ram3 != null || ram4 != null)
            {
                if(ram1 != null)
                {
                    caseValue += ram1.itemValue;
                }
                else if(ram2 != null)
                {
                    caseValue += ram2.itemValue;
                }
                else if(ram3 != null)
                {
                    caseValue += ram3.itemValue;
                }
                else if(ram4 != null)
                {
                    caseValue += ram4.itemValue;
                }
            }
        // The divisor stays 5 however many parts are present. Example: a CPU worth 200 alone gives
        // a caseValue of 40.
        caseValue = caseValue/5;
    }
}
