/*
 * Drives the nine-slot trash search panel. GenerateTrashObjects copies a Trash's items into the
 * TrashBox slots, Update moves a selection over them with the arrow keys and picks up the selected
 * item with Space, and SetCurrentTrashBox reveals a slot and charges its costs. Every reveal
 * lowers trashMotivation, and at zero the arrow keys stop working. Picked items go to the
 * inventory and are written back into the Trash as empty, so reopening it shows the slot emptied.
 * DailyResetTrashPanel restores motivation, hides every slot again and re-rolls all Trash
 * contents.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks;

public class TrashPanel : MonoBehaviour
{
    /// <summary>
    /// Slots are in the same order as Trash.trashItems: index i here shows trashItems[i]. The Space
    /// handler uses that pairing to write pickups back.
    /// </summary>
    public TrashBox[] allTrashboxs;
    public TrashBox trashBox1;
    public TrashBox trashBox2;
    public TrashBox trashBox3;
    public TrashBox trashBox4;
    public TrashBox trashBox5;
    public TrashBox trashBox6;
    public TrashBox trashBox7;
    public TrashBox trashBox8;
    public TrashBox trashBox9;
    /// <summary>
    /// Selected slot, or null when nothing is selected yet; each arrow handler treats the null case
    /// as the first selection.
    /// </summary>
    public TrashBox currentTrashBox;
    /// <summary>
    /// Number of the selected slot, copied from currentTrashBox.number after each move and read by
    /// the arrow handlers to choose the neighbour.
    /// </summary>
    public int currentTrashNumber;
    /// <summary>
    /// Holds the trashNumber of the last Trash shown. It is 0 after a daily reset, so opening a
    /// Trash with a nonzero number then starts with every slot hidden.
    /// </summary>
    public int trashboxNumber; //Paneldeki çöp numarası. Panele yeni çöp açıldığında eğer aynı trash panelini açarsak bizi tekrar item selection 1e atsın diye (;

    /// <summary>
    /// Budget spent by reveals, 3 to 6 per SetCurrentTrashBox call. The arrow keys need it above 0,
    /// and DailyResetTrashPanel sets it back to 100.
    /// </summary>
    public float trashMotivation = 100f;
    public GameObject itemInfoPanel; //Seçilen yerdeki itemin bilgilerinin olduğu panel
    public Image itemInfoImage; //Seçilen yerdeki item panelinde gösterilen image
    public Text itemInfoName; //Seçilen yerdeki item panelinde gösterilen itemin adı

    public Animator currentAnimator; //Panel Animator

    public Trash[] allTrash; //tüm çöpler
    public Inventory inventory;

    /// <summary>
    /// Marker items compared by itemName. empty fills picked-up slots, shit costs hygiene when
    /// revealed, and Space can pick up neither.
    /// </summary>
    public Item empty;
    public Item shit;

    public void PanelIsClosed()
    {
        currentAnimator.SetBool("open", false);
    }

    public Trash currentTrash; //şuanki çöp
    public Slider trashMotivationSlider;

    void Update()
    {
        trashMotivationSlider.value = trashMotivation;
        // A reveal can push motivation below zero; clamping here keeps it at 0 for later frames.
        if (trashMotivation <= 0)
        {
            trashMotivation = 0;
        }
        //Yön tuşları ile navigating
        if (Input.GetKeyDown(KeyCode.UpArrow) && trashMotivation > 0)
        {
            // Moves treat the boxes as a 3×3 grid numbered down each column: 1-3 left, 4-6 middle,
            // 7-9 right. With nothing selected, Up starts at 4, Down at 6, Right at 8 and Left at
            // 2. A key with no neighbour in its direction, such as Up on 1, does nothing and costs
            // no motivation.
            if (currentTrashBox == null)
            {
                currentTrashBox = trashBox4;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 2)
            {
                // The old slot's highlight is switched off before the reference moves, because
                // SetCurrentTrashBox only lights the new one. Example: Up from 5 goes to 4.
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox1;
                SetCurrentTrashBox();
                // currentTrashNumber is updated after SetCurrentTrashBox, which reads only
                // currentTrashBox, so the next key press starts from the new position.
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 3)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox2;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 5)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox4;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 6)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox5;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 8)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox7;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 9)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox8;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
        }

        if (Input.GetKeyDown(KeyCode.DownArrow) && trashMotivation > 0)
        {
            if (currentTrashBox == null)
            {
                currentTrashBox = trashBox6;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 1)
            {
                // Down adds one within a column, for example 1→2 and 4→5. Boxes 3, 6 and 9 form
                // the bottom row and have no branch.
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox2;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 2)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox3;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 4)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox5;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 5)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox6;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 7)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox8;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 8)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox9;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
        }

        if (Input.GetKeyDown(KeyCode.RightArrow) && trashMotivation > 0)
        {
            if (currentTrashBox == null)
            {
                currentTrashBox = trashBox8;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 1)
            {
                // Right adds three, moving one column over, for example 1→4 and 6→9. Boxes 7, 8
                // and 9 have no branch.
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox4;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 2)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox5;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 3)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox6;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 4)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox7;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 5)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox8;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 6)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox9;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }

        }

        if (Input.GetKeyDown(KeyCode.LeftArrow) && trashMotivation > 0)
        {
            if (currentTrashBox == null)
            {
                currentTrashBox = trashBox2;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 4)
            {
                // Left subtracts three, for example 4→1 and 9→6. Boxes 1, 2 and 3 have no left
                // neighbour.
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox1;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 5)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox2;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 6)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox3;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 7)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox4;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 8)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox5;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }
            else if (currentTrashNumber == 9)
            {
                currentTrashBox.selectionObj.SetActive(false);
                currentTrashBox = trashBox6;
                SetCurrentTrashBox();
                currentTrashNumber = currentTrashBox.number;
            }

        }

        // Pickup needs a selected slot holding a real item. Null, empty and shit are all refused,
        // compared by itemName rather than by reference.
        if (Input.GetKeyDown(KeyCode.Space) && currentTrashBox != null && currentTrashBox.trashboxItem != null && currentTrashBox.trashboxItem.itemName != empty.itemName && currentTrashBox.trashboxItem.itemName != shit.itemName) //Seçili yerde item varken Space tuşuna bastığımızda
        {
            if (inventory.InventoryIsEmpty()) //elimiz boşsa
            {
                AudioManager.Instance.PlaySound(AudioManager.Instance.takeTrash, 1f);
                // Integer Range excludes the upper bound, so each pickup costs 5 to 14 energy and
                // 5 to 14 hygiene, drawn separately.
                int totalHygiene = Random.Range(5, 15);
                int totalEnergy = Random.Range(5, 15);
                PlayerStats.Instance.energy = PlayerStats.Instance.energy - totalEnergy;
                PlayerStats.Instance.hygiene = PlayerStats.Instance.hygiene - totalHygiene;
                InfoManager.Instance.SetInfo("energy", -totalEnergy);
                InfoManager.Instance.SetInfo("hygiane", -totalHygiene);
                inventory.AddItem(currentTrashBox.trashboxItem, 0);
                // The slot becomes empty before SetCurrentTrashBox, so the info panel shows the
                // empty item. That call also charges another 3 to 6 motivation.
                currentTrashBox.trashboxItem = empty;
                SetCurrentTrashBox();
                currentTrashBox.SetTrashBox();
                bool isAchievementUnlocked;
                // Finds the slot's index by number and empties the same index in the Trash,
                // relying on the pairing from GenerateTrashObjects. Without this write-back, the
                // item would appear again when that Trash is reopened.
                for (int i = 0; i < allTrashboxs.Length; i++)
                {
                    if (currentTrashBox.number == allTrashboxs[i].number)
                    {
                        currentTrash.trashItems[i] = empty;

                        break;
                    }
                }

                // GetAchievement returns false if the query fails, so the achievement is set and
                // stats stored only when the call succeeds and it is still locked.
                if (SteamUserStats.GetAchievement("achievement_04", out isAchievementUnlocked) && !isAchievementUnlocked)//achievement
                {
                    SteamUserStats.SetAchievement("achievement_04");
                    SteamUserStats.StoreStats();
                }
            }
            else //elimiz doluysa
            {
                // The warning text is chosen by the saved language string; any value not listed
                // shows no warning.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("No empty space in your bag", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("包里没有空白", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Pas d'espace vide dans votre sac", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Kein leerer Raum in Ihrer Tasche", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("No hay espacio vacío en tu bolso", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Sem espaço vazio na sua bolsa", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("バッグに空きスペースがない", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Brak wolnego miejsca w Twojej torbie", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("В твоей сумке нет пустого места", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Çantanda boş yer yok", 1.5f);
                }
            }
        }
    }

    public void GenerateTrashObjects(Trash trash)
    {
        // Opening a different Trash than last time hides every slot and clears the selection and
        // info panel. Reopening the same one keeps revealed slots visible.
        if (trashboxNumber != trash.trashNumber)
        {
            foreach (var item in allTrashboxs)
            {
                item.questionObj.SetActive(true);
                item.selectionObj.SetActive(false);
            }
            currentTrashBox = null;
            itemInfoPanel.SetActive(false);
        }
        trashboxNumber = trash.trashNumber;
        // Copies by index, so trash.trashItems needs at least as many entries as allTrashboxs.
        // Slots are refreshed even for the same Trash, which shows items emptied by earlier
        // pickups.
        for (int i = 0; i < allTrashboxs.Length; i++)
        {
            allTrashboxs[i].trashboxItem = trash.trashItems[i];
            allTrashboxs[i].SetTrashBox();
        }
        currentTrash = trash;
    }

    public void SetCurrentTrashBox()
    {
        // Requires currentTrashBox and its item to be set. Revealing shit plays a cough, removes 1
        // or 2 hygiene and applies the trash effect, and this repeats on every visit to that slot.
        if (currentTrashBox.trashboxItem.itemName == shit.itemName)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.shitCough, 1F);
            int hygieneLoss = Random.Range(1, 3);
            PlayerStats.Instance.hygiene -= hygieneLoss;
            InfoManager.Instance.SetInfo("hygiane", -hygieneLoss);
            PlayerStats.Instance.AddTrashEffectToClots();
        }
        currentTrashBox.questionObj.SetActive(false);
        currentTrashBox.selectionObj.SetActive(true);
        itemInfoPanel.SetActive(true);
        itemInfoImage.sprite = currentTrashBox.trashboxItem.itemSprite;
        itemInfoName.text = currentTrashBox.trashboxItem.showdItemName;
        // Every reveal, including re-selecting a box already seen, costs 3 to 6 motivation.
        // Starting from 100, between 17 and 34 reveals use it up.
        trashMotivation -= Random.Range(3, 7);
    }

    public void DailyResetTrashPanel()
    {
        // Returns the panel to its start-of-day state and forgets the last Trash shown.
        trashMotivation = 100;
        trashboxNumber = 0;
        currentTrashNumber = 0;
        foreach (var item in allTrashboxs)
        {
            item.questionObj.SetActive(true);
            item.selectionObj.SetActive(false);
        }
        currentTrashBox = null;
        itemInfoPanel.SetActive(false);
        // Re-rolls the contents of every Trash, replacing leftover items and slots emptied by
        // pickups.
        foreach (var item in allTrash)
        {
            item.SetItem();
        }
    }
}
