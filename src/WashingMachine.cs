/*
 * Holds the contents and wash cycle of one washing machine: three item slots, each with a stored
 * duration value, and a countdown that runs in Update once StartWashMachine finds at least one
 * item. When the countdown reaches zero, the machine disables its start sound and zeroes all three
 * durations. Savewashingmachine and Loadwashingmachine persist the slots in PlayerPrefs under keys
 * prefixed with the object's name. Loading turns saved names back into Item references by
 * searching AllGameObjets.Instance.allItems. WashingMachineManager fills the slot fields from its
 * UI slots.
 */
using BayatGames.SaveGameFree.Examples;
using UnityEngine;

public class WashingMachine : MonoBehaviour
{
    public Item item1;
    public Item item2;
    public Item item3;

    /// <summary>
    /// Item names as last saved or loaded; they are only the persisted form of item1 to item3.
    /// </summary>
    public string stringwashingmachineItem1;
    public string stringwashingmachineItem2;
    public string stringwashingmachineItem3;

    /// <summary>
    /// Per-slot values copied from the UI slot durability; they are saved only for occupied slots
    /// and zeroed when a wash ends.
    /// </summary>
    public float durationSlot1;
    public float durationSlot2;
    public float durationSlot3;

    /// <summary>
    /// Seconds left in the current wash. StartWashMachine resets it to 100, and Update counts it
    /// down while machineIsStarting is true.
    /// </summary>
    public float machineWashTimer = 100f;

    public bool machineIsStarting;
    public AudioSource machineStartSource;

    /// <summary>
    /// True only when all three slots are null, so a single item in any slot counts as not empty.
    /// </summary>
    public bool WashingMachineIsEmpty()
    {
        if (item1 == null && item2 == null && item3 == null)
        {
            return true;
        }

        else
        {
            return false;
        }
    }
    void Update()
    {
        if (machineIsStarting)
        {
            machineWashTimer -= Time.deltaTime;

            // The timer is not reset here. It stays at or below zero until StartWashMachine or
            // WashingMachineManager.Update sets it back to 100, which is how the manager notices
            // the finished wash.
            if (machineWashTimer <= 0)
            {
                machineIsStarting = false;
                machineStartSource.enabled = false;
                
                durationSlot1 = 0;
                durationSlot2 = 0;
                durationSlot3 = 0;
            }
        }
    }
    /// <summary>
    /// Each slot writes either the item name plus its duration, or the marker "empty" with no
    /// duration key. Loading a slot that was saved empty reads the default 0 from GetFloat.
    /// </summary>
    public void Savewashingmachine()
    {
        if (item1 != null)
        {
            stringwashingmachineItem1 = item1.itemName;
            // Keys are prefixed with transform.name, so two machines whose objects share a name
            // read and overwrite the same entries.
            PlayerPrefs.SetString(transform.name + "savewashingmachineslot1", stringwashingmachineItem1);
            PlayerPrefs.SetFloat(transform.name + "savewashingmachineduration1", durationSlot1);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "savewashingmachineslot1", "empty");
        }

        if (item2 != null)
        {
            stringwashingmachineItem2 = item2.itemName;
            PlayerPrefs.SetString(transform.name + "savewashingmachineslot2", stringwashingmachineItem2);
            PlayerPrefs.SetFloat(transform.name + "savewashingmachineduration2", durationSlot2);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "savewashingmachineslot2", "empty");
        }

        if (item3 != null)
        {
            stringwashingmachineItem3 = item3.itemName;
            PlayerPrefs.SetString(transform.name + "savewashingmachineslot3", stringwashingmachineItem3);
            PlayerPrefs.SetFloat(transform.name + "savewashingmachineduration3", durationSlot3);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "savewashingmachineslot3", "empty");
        }
    }

    public void Loadwashingmachine()
    {
        // GetString returns an empty string for a key never saved, and the checks below treat that
        // like "empty".
        stringwashingmachineItem1 = PlayerPrefs.GetString(transform.name + "savewashingmachineslot1");
        stringwashingmachineItem2 = PlayerPrefs.GetString(transform.name + "savewashingmachineslot2");
        stringwashingmachineItem3 = PlayerPrefs.GetString(transform.name + "savewashingmachineslot3");
        durationSlot1 = PlayerPrefs.GetFloat(transform.name + "savewashingmachineduration1");
        durationSlot2 = PlayerPrefs.GetFloat(transform.name + "savewashingmachineduration2");
        durationSlot3 = PlayerPrefs.GetFloat(transform.name + "savewashingmachineduration3");

        // The first item with a matching name wins. An empty or unmatched slot does not set the
        // field to null, so an item already held there is kept.
        if (stringwashingmachineItem1 != "empty" && !string.IsNullOrEmpty(stringwashingmachineItem1))
        {
            foreach (Item item in AllGameObjets.Instance.allItems)
            {
                if (item.itemName == stringwashingmachineItem1)
                {
                    item1 = item;
                    break;
                }
            }
        }

        if (stringwashingmachineItem2 != "empty" && !string.IsNullOrEmpty(stringwashingmachineItem2))
        {
            foreach (Item item in AllGameObjets.Instance.allItems)
            {
                if (item.itemName == stringwashingmachineItem2)
                {
                    item2 = item;
                    break;
                }
            }
        }

        if (stringwashingmachineItem3 != "empty" && !string.IsNullOrEmpty(stringwashingmachineItem3))
        {
            foreach (Item item in AllGameObjets.Instance.allItems)
            {
                if (item.itemName == stringwashingmachineItem3)
                {
                    item3 = item;
                    break;
                }
            }
        }
    }
    public void StartWashMachine()
    {
        if (WashingMachineIsEmpty())
        {
            // Only exact language values get a message. English uses the warning tip, the others
            // go through CharacterInfo.Generate, and any other value shows nothing.
            if(PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("The washing machine is empty", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                CharacterInfo.Instance.Generate("洗衣机是空的");
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                CharacterInfo.Instance.Generate("La machine à laver est vide");
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                CharacterInfo.Instance.Generate("Die Waschmaschine ist leer");
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                CharacterInfo.Instance.Generate("La lavadora esta vacia");
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                CharacterInfo.Instance.Generate("A máquina de lavar está vazia");
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                CharacterInfo.Instance.Generate("洗濯機は空です");
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                CharacterInfo.Instance.Generate("Pralka jest pusta");
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                CharacterInfo.Instance.Generate("Стиральная машина пуста");
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                CharacterInfo.Instance.Generate("Çamaşır makinesi boş");
            }
        }
        else
        {
            // Starting always begins a full 100-second cycle, even if a previous wash was still
            // counting down.
            machineWashTimer = 100f;

            machineIsStarting = true;
            machineStartSource.enabled = true;
        }
    }
}
