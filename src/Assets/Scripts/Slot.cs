/*
 * Holds one inventory Item and its durability in a UI cell, shows the item's sprite, and reacts to
 * pointer hover and click. Hovering fills the shared inventory name and info text and one of three
 * singleton hover panels; leaving clears them. A click picks the item up onto
 * inventory.movingItem, swaps it with the held item, or drops the held item in, following per-kind
 * rules (component type and socket, food, clothes, wear name) and, for the hand slot, rules about
 * the object the player is holding. The Inventory carries movingItem, durability and lastTakedSlot
 * between slots. SaveSlot and LoadSlot keep the item's name and durability in PlayerPrefs under
 * keys built from slotNumber.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using NaughtyAttributes;
using UnityEngine.Rendering.PostProcessing;
using DG.Tweening;
/// <summary>
/// The three pointer interfaces make Unity's event system call OnPointerEnter, OnPointerExit and
/// OnPointerClick. These calls only arrive while the scene has an EventSystem and the slot's UI
/// graphic receives raycasts.
/// </summary>
public class Slot : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// Shared hub for every slot of the panel. It holds movingItem (the item following the cursor),
    /// its durability, lastTakedSlot, the name and info text fields and emptySprite. A pick-up in
    /// one slot and a drop in another both go through this object, so all cooperating slots must
    /// reference the same Inventory.
    /// </summary>
    public Inventory inventory;
    /// <summary>
    /// Only the bool parameter "hover" is driven, set true on enter and false on exit. The animator
    /// controller must define a parameter with exactly that name.
    /// </summary>
    public Animator slotAnimator;
    /// <summary>
    /// Only SetSlot writes this sprite, either myItem.itemSprite or inventory.emptySprite. Any code
    /// that changes myItem has to call SetSlot afterwards, or the icon keeps showing the previous
    /// contents.
    /// </summary>
    public Image img;
    /// <summary>
    /// Null means the slot is empty. LoadSlot assigns entries of AllGameObjets.Instance.allItems
    /// directly, so per-slot values such as durability are kept in this class and not on the Item.
    /// </summary>
    public Item myItem;
    /// <summary>
    /// Travels with the item. Pick-up copies it into inventory.durability, and a drop or swap
    /// copies inventory.durability back. Hover panels show it on their durability slider, and
    /// SaveSlot stores it only while myItem is set.
    /// </summary>
    public float durability;
    /// <summary>
    /// Used as the suffix of the PlayerPrefs keys in SaveSlot and LoadSlot. Two slots with the same
    /// number write to the same keys, so the later save overwrites the earlier one.
    /// </summary>
    public int slotNumber;
    /// <summary>
    /// When a hand slot is filled and the cursor holds an item, the hand branch is taken before
    /// every other kind. Taking its item out can also be blocked by the player's handed object.
    /// Changes here notify PlayerController.Instance.playerRay through HandItemExit, HandItemChange
    /// or HandItemAdded.
    /// </summary>
    public bool isHandSlot;
    /// <summary>
    /// A component slot accepts only items whose component flags match slotComponentName. For
    /// motherboard and CPU, the socket must also agree with the case panel. SaveSlot never persists
    /// these slots. When several kind flags are set, the click handler uses the first match in the
    /// order component, fridge, washer, wear.
    /// </summary>
    public bool isComponentSlot;
    /// <summary>
    /// A fridge slot accepts only items with isFood. Any other held item triggers a localized
    /// warning and stays on the cursor.
    /// </summary>
    public bool isFridgeSlot;
    /// <summary>
    /// A washer slot accepts only items with isCloth. Anything else triggers a warning and is not
    /// moved.
    /// </summary>
    public bool isWasherSlot;
    /// <summary>
    /// A wear slot accepts a cloth item only when its message string equals slotWearName.
    /// </summary>
    public bool isWearSlot;
    /// <summary>
    /// NaughtyAttributes' EnableIf greys this field out in the Inspector unless isComponentSlot is
    /// ticked. Placement only works for "motherboard", "cpu", "ram", "displaycard" or "ssd". The
    /// lastTakedSlot checks compare it with the held item's componentType, exactly before the move
    /// and ignoring case after it.
    /// </summary>
    [EnableIf("isComponentSlot")]
    public string slotComponentName;
    /// <summary>
    /// Enabled in the Inspector only for wear slots. It is compared with Item.message. A warning is
    /// shown only for "hat", "shoes", "pant" and "torso"; any other value rejects silently.
    /// </summary>
    [EnableIf("isWearSlot")]
    public string slotWearName;
    /// <summary>
    /// Calls SetSlot each time the object is enabled, so the icon matches whatever myItem holds
    /// when the panel reopens. The inventory reference must already be set, because an empty slot
    /// reads inventory.emptySprite.
    /// </summary>
    private void OnEnable() {
        SetSlot();
    }
    /// <summary>
    /// Runs when the pointer enters the slot. It sets the hover animation, writes the inventory's
    /// name and info text, and populates at most one of the component, cloth or food hover panels.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData) {
        slotAnimator.SetBool("hover", true);
        // An empty slot clears both text fields, so text from a previously hovered slot does not
        // stay on screen.
        if(myItem!=null) {
            inventory.itemNameTxt.text = myItem.showdItemName;
            inventory.itemInfoTxt.text = myItem.itemInfo;
        }else {
            inventory.itemNameTxt.text = string.Empty;
            inventory.itemInfoTxt.text = string.Empty;
        }
        // Kind precedence is components, then cloth, then food. An item flagged as both a
        // component and cloth gets only the component panel.
        if(myItem!=null) {
            if(myItem.isComputerComponents) {
                // ResetHover runs before filling the panel, so lines shown for a previously
                // hovered component are hidden first. For example, the RAM lines are hidden before
                // a CPU's socket and clock lines are switched on.
                ComponentsHoverManager.Instance.ResetHover();
                ComponentsHoverManager.Instance.componentsHoverObj.SetActive(true);
                ComponentsHoverManager.Instance.ItemName.text = myItem.showdItemName;
                // Only the first matching kind flag is used, in the order RAM, CPU, motherboard,
                // display card, HDD. For example, ramGB 16 and ramMhz 3200 produce "16GB" and
                // "3200Mhz", because the numbers are concatenated with their default string form.
                if(myItem.isRam) {
                    ComponentsHoverManager.Instance.ramInfo.gameObject.SetActive(true);
                    ComponentsHoverManager.Instance.ramInfo.text = myItem.ramGB + "GB";
                    ComponentsHoverManager.Instance.ramMhz.text = myItem.ramMhz + "Mhz";
                }else if(myItem.isCpu) {
                    ComponentsHoverManager.Instance.cpuInfo.gameObject.SetActive(true);
                    ComponentsHoverManager.Instance.cpuSocketName.gameObject.SetActive(true);
                    ComponentsHoverManager.Instance.cpuSocketName.text = myItem.socketName;
                    ComponentsHoverManager.Instance.cpuInfo.text = myItem.ghz + "Ghz";
                }else if(myItem.isMotherboard) {
                    ComponentsHoverManager.Instance.motherboardSocketObj.SetActive(true);
                    ComponentsHoverManager.Instance.motherBoardSocket.gameObject.SetActive(true);
                    ComponentsHoverManager.Instance.motherBoardSocket.text = myItem.socketName;
                }else if(myItem.isDisplayCard) {
                    ComponentsHoverManager.Instance.displayCardInfo.gameObject.SetActive(true);
                    ComponentsHoverManager.Instance.displayCardInfo.text = myItem.displayCardGB + "GB";
                }else if(myItem.isHdd) {
                    ComponentsHoverManager.Instance.hddGbInfo.gameObject.SetActive(true);
                    ComponentsHoverManager.Instance.hddGbInfo.text = myItem.hddCapacity + "GB";
                    ComponentsHoverManager.Instance.hddGbSpeedInfo.gameObject.SetActive(true);
                    ComponentsHoverManager.Instance.hddGbSpeedInfo.text = myItem.hddSpeed.ToString() + "Mb/s";
                }
                // Type text and durability are filled for every component, even when none of the
                // five kind flags matched. Unity's Slider clamps value to its own min and max, so
                // durability should be kept in the slider's range.
                ComponentsHoverManager.Instance.typeTxt.text= myItem.componentType;
                ComponentsHoverManager.Instance.durabilitySlider.value = durability;
            }else if(myItem.isCloth) {
                ClothHoverManager.Instance.clothHoverObj.SetActive(true);
                ClothHoverManager.Instance.ItemName.text = myItem.showdItemName;
                ClothHoverManager.Instance.charismaPoint.text = myItem.charismaPoint.ToString("F0");
                ClothHoverManager.Instance.heatPoint.text = myItem.heatPoint.ToString("F0");
                ClothHoverManager.Instance.durabilitySlider.value = durability;
            }else if(myItem.isFood) {
                FoodHoverManager.Instance.clothHoverObj.SetActive(true);
                FoodHoverManager.Instance.ItemName.text = myItem.showdItemName;
                FoodHoverManager.Instance.caloriesPoint.text = myItem.calories.ToString("F0");
                FoodHoverManager.Instance.happinessPoint.text = myItem.happiness.ToString("F0");
                FoodHoverManager.Instance.foodPoint.text = myItem.food.ToString("F0");
                FoodHoverManager.Instance.durabilitySlider.value = durability;
            }else {
                ComponentsHoverManager.Instance.ResetHover();
                ClothHoverManager.Instance.ResetHover();
                FoodHoverManager.Instance.ResetHover();
            }
        }else {
            // For an empty slot, only panels currently active in the hierarchy are reset.
            // activeInHierarchy is also false when a parent is inactive, and then no reset is
            // made.
            if(ComponentsHoverManager.Instance.componentsHoverObj.activeInHierarchy) {
                ComponentsHoverManager.Instance.ResetHover();
            }
            if(ClothHoverManager.Instance.clothHoverObj.activeInHierarchy) {
                ClothHoverManager.Instance.ResetHover();
            }
            if(FoodHoverManager.Instance.clothHoverObj.activeInHierarchy) {
                FoodHoverManager.Instance.ResetHover();
            }
        }
    }

    /// <summary>
    /// Resets every hover panel and clears the text each time the pointer leaves. Hover information
    /// therefore only lasts while the pointer stays over a slot.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData) {
        slotAnimator.SetBool("hover", false);
        inventory.itemNameTxt.text = string.Empty;
        inventory.itemInfoTxt.text = string.Empty;
        ComponentsHoverManager.Instance.ResetHover();
        ClothHoverManager.Instance.ResetHover();
        FoodHoverManager.Instance.ResetHover();
    }
    /// <summary>
    /// Syncs the icon with myItem and touches nothing else. Each branch in this class that changes
    /// myItem calls it right after the change.
    /// </summary>
    public void SetSlot() {
        if(myItem!=null) {
            img.sprite = myItem.itemSprite;
        }else {
            img.sprite =inventory.emptySprite;
        }
    }
    /// <summary>
    /// Works in three phases. First it decides from the held item whether this slot becomes
    /// inventory.lastTakedSlot. Next, unless the hand progress bar is showing, it picks up, swaps
    /// or places items. Last, for component slots, it checks lastTakedSlot again against the item
    /// now held. One click picks an item onto the cursor, and a later click on another slot drops
    /// or swaps it.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData) {
        // Before anything moves, this slot is recorded as inventory.lastTakedSlot only if it could
        // take or give the held item.
        if(!isComponentSlot) {
            if(!isFridgeSlot && !isWasherSlot && !isWearSlot) {
                // Plain inventory and hand slots are recorded on every click, whatever the cursor
                // holds.
                inventory.lastTakedSlot = this;
            }else {
                // Fridge, washer and wear slots are recorded only for a suitable held item. Food
                // suits the fridge, clothes suit the washer, and clothes whose message equals
                // slotWearName suit the wear slot.
                if(inventory.movingItem != null) {
                    if(inventory.movingItem.isFood && isFridgeSlot) {
                        inventory.lastTakedSlot = this;
                    }else if(inventory.movingItem.isCloth && isWasherSlot) {
                        inventory.lastTakedSlot = this;
                    }else if(inventory.movingItem.isCloth && isWearSlot) {
                        if(inventory.movingItem.message == slotWearName) {
                            inventory.lastTakedSlot = this;
                        }
                    }
                }else {
                    // With nothing held, a restricted slot is always recorded, so clicking to take
                    // an item out still counts.
                    inventory.lastTakedSlot = this;
                }
            }
        }else {
            // Component slots are recorded here only on an exact, case-sensitive match of
            // slotComponentName with the held item's componentType. An empty cursor never records
            // them in this phase.
            if(inventory.movingItem != null) {
                if(slotComponentName == inventory.movingItem.componentType) {
                    inventory.lastTakedSlot = this;
                }
            }
        }

        // While the hand progress bar is active in the hierarchy, the whole move phase is skipped
        // and no item changes place. The lastTakedSlot phases before and after still run.
        if(!PlayerController.Instance.handProgressBar.activeInHierarchy) {
            // Filled slot. With an empty cursor the item is picked up; with a held item the two
            // are swapped according to the slot's kind.
            if(myItem != null) {
                if(inventory.movingItem == null) {
                    // Taking an item out of the hand slot first checks the object the player is
                    // holding in the world, through playerRay.handedItem.
                    if(isHandSlot) {
                        if(PlayerController.Instance.playerRay.handedItem!=null) {
                            // A computer case in hand blocks the pick-up while any of its ten part
                            // fields (mainboard, cpu, four RAM, two display cards, two SSDs) is
                            // filled.
                            if(PlayerController.Instance.playerRay.handedItem.GetComponent<Case>() != null) {
                                Case pcCase = PlayerController.Instance.playerRay.handedItem.GetComponent<Case>();
                                if(pcCase.mainboard!=null || pcCase.cpu!=null || pcCase.ram1!=null || pcCase.ram2 != null || pcCase.ram3 != null || pcCase.ram4 != null || pcCase.displayCard1 != null || pcCase.displayCard2 != null || pcCase.ssd1 != null || pcCase.ssd2 != null) {
                                    // Warning text is picked by comparing the PlayerPrefs
                                    // "language" string with lowercase English language names. Any
                                    // value not listed shows no warning, and in every case the
                                    // item stays in the slot. Each warning chain in this method
                                    // works the same way.
                                    if(PlayerPrefs.GetString("language") == "english") {
                                        WarningTipManager.Instance.ShowWarning("I can't do this without disassembling computer components.",2f);
                                    }else if(PlayerPrefs.GetString("language") == "chinese") {
                                        WarningTipManager.Instance.ShowWarning("不拆卸计算机组件就无法做到这一点。", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "french") {
                                        WarningTipManager.Instance.ShowWarning("Je ne peux pas faire cela sans démonter les composants de l'ordinateur.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "german") {
                                        WarningTipManager.Instance.ShowWarning("Ich kann dies nicht tun, ohne Computerkomponenten zu zerlegen.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "spanish") {
                                        WarningTipManager.Instance.ShowWarning("No puedo hacer esto sin desmontar los componentes de la computadora.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "portuguese") {
                                        WarningTipManager.Instance.ShowWarning("Não posso fazer isso sem desmontar os componentes do computador.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "japanese") {
                                        WarningTipManager.Instance.ShowWarning("コンピューターコンポーネントを分解せずにこれを行うことはできません。", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "polish") {
                                        WarningTipManager.Instance.ShowWarning("Nie mogę tego zrobić bez demontażu komponentów komputera.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "russian") {
                                        WarningTipManager.Instance.ShowWarning("Я не могу сделать это без разборки компьютерных компонентов.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "turkish") {
                                        WarningTipManager.Instance.ShowWarning("Bilgisayar bileşenlerini sökmeden yapamam.", 2f);
                                    }
                                }else {
                                    // Pick-up order matters. movingItem and inventory.durability
                                    // are set before myItem is cleared, so the reference is not
                                    // lost. For example, a slot with durability 0.8 leaves the
                                    // cursor holding the item with inventory.durability 0.8, and
                                    // the slot at 0 and empty. HandItemExit then receives the item
                                    // just removed.
                                    inventory.movingItem = myItem;
                                    inventory.durability = durability;
                                    durability = 0;
                                    myItem = null;
                                    SetSlot();
                                    if(isHandSlot) {
                                        PlayerController.Instance.playerRay.HandItemExit(inventory.movingItem,2f);
                                    }
                                }
                            }else if(PlayerController.Instance.playerRay.handedItem.GetComponent<Fridge>() != null) {
                                if(!PlayerController.Instance.playerRay.handedItem.GetComponent<Fridge>().FridgeIsEmpty()) {
                                    if(PlayerPrefs.GetString("language") == "english") {
                                        WarningTipManager.Instance.ShowWarning("There are items in the refrigerator",2f);
                                    }else if(PlayerPrefs.GetString("language") == "chinese") {
                                        WarningTipManager.Instance.ShowWarning("冰箱里有东西", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "french") {
                                        WarningTipManager.Instance.ShowWarning("Il y a des articles dans le réfrigérateur", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "german") {
                                        WarningTipManager.Instance.ShowWarning("Es gibt Gegenstände im Kühlschrank", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "spanish") {
                                        WarningTipManager.Instance.ShowWarning("Hay artículos en el refrigerador.", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "portuguese") {
                                        WarningTipManager.Instance.ShowWarning("Há itens na geladeira", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "japanese") {
                                        WarningTipManager.Instance.ShowWarning("冷蔵庫に商品あり", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "polish") {
                                        WarningTipManager.Instance.ShowWarning("W lodówce są przedmioty", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "russian") {
                                        WarningTipManager.Instance.ShowWarning("В холодильнике есть вещи", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "turkish") {
                                        WarningTipManager.Instance.ShowWarning("Buzdolabının içini boşaltmalıyım", 2f);
                                    }
                                }else {
                                    // The fridge is empty, so the hand item moves to the cursor
                                    // exactly as in the case branch: durability handed over, the
                                    // slot zeroed and cleared, and the hand notified.
                                    inventory.movingItem = myItem;
                                    inventory.durability = durability;
                                    durability = 0;
                                    myItem = null;
                                    SetSlot();
                                    if(isHandSlot) {
                                        PlayerController.Instance.playerRay.HandItemExit(inventory.movingItem,2f);
                                    }
                                }
                            }else if(PlayerController.Instance.playerRay.handedItem.GetComponent<WashingMachine>() != null) {
                                if(!PlayerController.Instance.playerRay.handedItem.GetComponent<WashingMachine>().WashingMachineIsEmpty()) {
                                    if(PlayerPrefs.GetString("language") == "english") {
                                        WarningTipManager.Instance.ShowWarning("There are clothes in the washing machine",2f);
                                    }else if(PlayerPrefs.GetString("language") == "chinese") {
                                        WarningTipManager.Instance.ShowWarning("洗衣机里有衣服", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "french") {
                                        WarningTipManager.Instance.ShowWarning("Il y a des vêtements dans la machine à laver", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "german") {
                                        WarningTipManager.Instance.ShowWarning("In der Waschmaschine befinden sich Kleidungsstücke", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "spanish") {
                                        WarningTipManager.Instance.ShowWarning("Hay ropa en la lavadora", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "portuguese") {
                                        WarningTipManager.Instance.ShowWarning("Há roupas na máquina de lavar", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "japanese") {
                                        WarningTipManager.Instance.ShowWarning("洗濯機に服があります", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "polish") {
                                        WarningTipManager.Instance.ShowWarning("W pralce są ubrania", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "russian") {
                                        WarningTipManager.Instance.ShowWarning("Есть одежда в стиральной машине", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "turkish") {
                                        WarningTipManager.Instance.ShowWarning("Çamaşır makinesinde kıyafet var", 2f);
                                    }
                                }else {
                                    // The machine is empty, so the hand item goes to the cursor
                                    // with its durability, and playerRay is told it left the hand.
                                    inventory.movingItem = myItem;
                                    inventory.durability = durability;
                                    durability = 0;
                                    myItem = null;
                                    SetSlot();
                                    if(isHandSlot) {
                                        PlayerController.Instance.playerRay.HandItemExit(inventory.movingItem,2f);
                                    }
                                }
                            }else {
                                // Any other handed object puts no condition on the pick-up.
                                inventory.movingItem = myItem;
                                inventory.durability = durability;
                                durability = 0;
                                myItem = null;
                                SetSlot();
                                if(isHandSlot) {
                                    PlayerController.Instance.playerRay.HandItemExit(inventory.movingItem,2f);
                                    durability = 0;
                                }
                            }
                        }else {
                            // No handed object exists to check, so the hand slot's item goes
                            // straight to the cursor and HandItemExit is still called.
                            inventory.movingItem = myItem;
                            inventory.durability = durability;
                            durability = 0;
                            myItem = null;
                            SetSlot();
                            if(isHandSlot) {
                                PlayerController.Instance.playerRay.HandItemExit(inventory.movingItem,2f);
                            }
                        }
                    }else {
                        // A filled slot that is not a hand slot gives its item to the cursor
                        // without any hand call. Its durability field is not zeroed here. Every
                        // placement path assigns durability again, and SaveSlot ignores it while
                        // myItem is null.
                        inventory.movingItem = myItem;
                        inventory.durability = durability;
                        myItem = null;
                        SetSlot();
                        if(isHandSlot) {
                            PlayerController.Instance.playerRay.HandItemExit(inventory.movingItem,2f);
                        }
                    }
                }else {
                    // Both the slot and the cursor hold items. The hand slot is handled first,
                    // with the same case and fridge checks as the pick-up path.
                    if(isHandSlot) {
                        if(PlayerController.Instance.playerRay.handedItem != null) {
                            if(PlayerController.Instance.playerRay.handedItem.GetComponent<Case>() != null) {
                                Case pcCase = PlayerController.Instance.playerRay.handedItem.GetComponent<Case>();
                                // Swapping in a new hand item is refused while the case in hand
                                // still has any of its ten parts fitted.
                                if(pcCase.mainboard!=null || pcCase.cpu!=null || pcCase.ram1!=null || pcCase.ram2 != null || pcCase.ram3 != null || pcCase.ram4 != null || pcCase.displayCard1 != null || pcCase.displayCard2 != null || pcCase.ssd1 != null || pcCase.ssd2 != null) {
                                    if(PlayerPrefs.GetString("language") == "english") {
                                        WarningTipManager.Instance.ShowWarning("I can't do this without disassembling computer components.",2f);
                                    }else if(PlayerPrefs.GetString("language") == "chinese") {
                                        WarningTipManager.Instance.ShowWarning("不拆卸计算机组件就无法做到这一点。", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "french") {
                                        WarningTipManager.Instance.ShowWarning("Je ne peux pas faire cela sans démonter les composants de l'ordinateur.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "german") {
                                        WarningTipManager.Instance.ShowWarning("Ich kann dies nicht tun, ohne Computerkomponenten zu zerlegen.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "spanish") {
                                        WarningTipManager.Instance.ShowWarning("No puedo hacer esto sin desmontar los componentes de la computadora.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "portuguese") {
                                        WarningTipManager.Instance.ShowWarning("Não posso fazer isso sem desmontar os componentes do computador.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "japanese") {
                                        WarningTipManager.Instance.ShowWarning("コンピューターコンポーネントを分解せずにこれを行うことはできません。", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "polish") {
                                        WarningTipManager.Instance.ShowWarning("Nie mogę tego zrobić bez demontażu komponentów komputera.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "russian") {
                                        WarningTipManager.Instance.ShowWarning("Я не могу сделать это без разборки компьютерных компонентов.", 2f);
                                    }
                                    else if(PlayerPrefs.GetString("language") == "turkish") {
                                        WarningTipManager.Instance.ShowWarning("Bilgisayar bileşenlerini sökmeden yapamam.", 2f);
                                    }
                                }else {
                                    // Three-way swap through temporaries. For example, slot item A
                                    // at 0.7 and cursor item B at 0.4 end as slot B at 0.4 and
                                    // cursor A at 0.7. HandItemChange then gets the item leaving
                                    // the hand first and the item entering it second.
                                    Item temItem = inventory.movingItem;
                                    float temdurability = 0;
                                    temdurability = inventory.durability;
                                    inventory.durability = durability;
                                    inventory.movingItem = myItem;
                                    durability = temdurability;
                                    myItem = temItem;
                                    SetSlot();
                                    if(isHandSlot) {
                                        PlayerController.Instance.playerRay.HandItemChange(inventory.movingItem, myItem);
                                    }
                                }
                            }else if(PlayerController.Instance.playerRay.handedItem.GetComponent<Fridge>() != null) {
                                // A non-empty fridge in hand blocks the swap with the same warning
                                // text as the pick-up path.
                                if(!PlayerController.Instance.playerRay.handedItem.GetComponent<Fridge>().FridgeIsEmpty()) {
                                    if(PlayerPrefs.GetString("language") == "english") {
                                        WarningTipManager.Instance.ShowWarning("There are items in the refrigerator",2f);
                                    }else if(PlayerPrefs.GetString("language") == "chinese") {
                                        WarningTipManager.Instance.ShowWarning("冰箱里有东西", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "french") {
                                        WarningTipManager.Instance.ShowWarning("Il y a des articles dans le réfrigérateur", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "german") {
                                        WarningTipManager.Instance.ShowWarning("Es gibt Gegenstände im Kühlschrank", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "spanish") {
                                        WarningTipManager.Instance.ShowWarning("Hay artículos en el refrigerador.", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "portuguese") {
                                        WarningTipManager.Instance.ShowWarning("Há itens na geladeira", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "japanese") {
                                        WarningTipManager.Instance.ShowWarning("冷蔵庫に商品あり", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "polish") {
                                        WarningTipManager.Instance.ShowWarning("W lodówce są przedmioty", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "russian") {
                                        WarningTipManager.Instance.ShowWarning("В холодильнике есть вещи", 2f);
                                    }else if(PlayerPrefs.GetString("language") == "turkish") {
                                        WarningTipManager.Instance.ShowWarning("Buzdolabının içini boşaltmalıyım", 2f);
                                    }
                                }else {
                                    // The fridge is empty, so item and durability are exchanged
                                    // with the cursor, and the hand is told which item left and
                                    // which arrived.
                                    Item temItem = inventory.movingItem;
                                    float temdurability = 0;
                                    temdurability = inventory.durability;
                                    inventory.durability = durability;
                                    inventory.movingItem = myItem;
                                    durability = temdurability;
                                    myItem = temItem;
                                    SetSlot();
                                    if(isHandSlot) {
                                        PlayerController.Instance.playerRay.HandItemChange(inventory.movingItem, myItem);
                                    }
                                }
                            }else {
                                // Any other handed object lets the swap proceed without a check.
                                Item temItem = inventory.movingItem;
                                float temdurability = 0;
                                temdurability = inventory.durability;
                                inventory.durability = durability;
                                inventory.movingItem = myItem;
                                durability = temdurability;
                                myItem = temItem;
                                SetSlot();
                                if(isHandSlot) {
                                    PlayerController.Instance.playerRay.HandItemChange(inventory.movingItem, myItem);
                                }
                            }
                        }else {
                            // With no handed object, the hand slot still swaps and notifies
                            // playerRay of both items.
                            Item temItem = inventory.movingItem;
                            float temdurability=0;
                            temdurability = inventory.durability;
                            inventory.durability = durability;
                            inventory.movingItem = myItem;
                            durability = temdurability;
                            myItem = temItem;
                            SetSlot();
                            if(isHandSlot) {
                                PlayerController.Instance.playerRay.HandItemChange(inventory.movingItem, myItem);
                            }
                        }
                    }else if(isComponentSlot) {
                        // For a motherboard, the CPU slot on PlayerController's case panel decides
                        // the outcome. If that slot is empty, any motherboard is accepted.
                        // Otherwise both socketName strings must be equal; for example, a CPU and
                        // board with the same socketName swap, and different names give a warning.
                        if(slotComponentName == "motherboard") {
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isMotherboard) {
                                if(PlayerController.Instance.casePanel.cpu.myItem == null) {
                                    Item temItem = inventory.movingItem;
                                    float temdurability = 0;
                                    temdurability = inventory.durability;
                                    inventory.durability = durability;
                                    inventory.movingItem = myItem;
                                    durability = temdurability;
                                    myItem = temItem;
                                    SetSlot();
                                }else {
                                    // The installed CPU's socket equals the held board's socket,
                                    // so the board goes in and the current board moves to the
                                    // cursor with its durability.
                                    if(PlayerController.Instance.casePanel.cpu.myItem.socketName == inventory.movingItem.socketName) {
                                        Item temItem = inventory.movingItem;
                                        float temdurability = 0;
                                        temdurability = inventory.durability;
                                        inventory.durability = durability;
                                        inventory.movingItem = myItem;
                                        durability = temdurability;
                                        myItem = temItem;
                                        SetSlot();
                                    }else {
                                        // Socket mismatch: the warning is shown, and both the
                                        // board in the slot and the held board stay where they
                                        // are.
                                        if(PlayerPrefs.GetString("language") == "english") {
                                            WarningTipManager.Instance.ShowWarning("Cpu and motherboard socket do not match",1.5f);
                                        }else if(PlayerPrefs.GetString("language") == "chinese") {
                                            WarningTipManager.Instance.ShowWarning("CPU和主板插槽不匹配", 2f);
                                        }else if(PlayerPrefs.GetString("language") == "french") {
                                            WarningTipManager.Instance.ShowWarning("Le processeur et le socket de la carte mère ne correspondent pas", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "german") {
                                            WarningTipManager.Instance.ShowWarning("CPU und Motherboard-Buchse stimmen nicht überein", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "spanish") {
                                            WarningTipManager.Instance.ShowWarning("La CPU y el zócalo de la placa base no coinciden", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "portuguese") {
                                            WarningTipManager.Instance.ShowWarning("Processador e soquete da placa-mãe não coincidem", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "japanese") {
                                            WarningTipManager.Instance.ShowWarning("CPUとマザーボードのソケットが一致していません", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "polish") {
                                            WarningTipManager.Instance.ShowWarning("Gniazdo procesora i płyty głównej nie pasuje", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "russian") {
                                            WarningTipManager.Instance.ShowWarning("Процессор и материнская плата не совпадают", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "turkish") {
                                            WarningTipManager.Instance.ShowWarning("İşlemci ve anakart soketi uyuşmuyor", 2f);
                                        }
                                    }
                                }
                            }
                        }else if(slotComponentName == "cpu") {
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isCpu) {
                                if(PlayerController.Instance.casePanel.mainboard.myItem == null) {
                                    Item temItem = inventory.movingItem;
                                    float temdurability = 0;
                                    temdurability = inventory.durability;
                                    inventory.durability = durability;
                                    inventory.movingItem = myItem;
                                    durability = temdurability;
                                    myItem = temItem;
                                    SetSlot();
                                }else {
                                    // Matching socket names let the held CPU replace the fitted
                                    // one, and the old CPU and its durability go to the cursor.
                                    if(PlayerController.Instance.casePanel.mainboard.myItem.socketName == inventory.movingItem.socketName) {
                                        Item temItem = inventory.movingItem;
                                        float temdurability = 0;
                                        temdurability = inventory.durability;
                                        inventory.durability = durability;
                                        inventory.movingItem = myItem;
                                        durability = temdurability;
                                        myItem = temItem;
                                        SetSlot();
                                    }
                                    else {

                                        // A mismatched CPU stays on the cursor, and only the
                                        // localized socket warning is shown.
                                        if(PlayerPrefs.GetString("language") == "english") {
                                            WarningTipManager.Instance.ShowWarning("Cpu and motherboard socket do not match",1.5f);
                                        }else if(PlayerPrefs.GetString("language") == "chinese") {
                                            WarningTipManager.Instance.ShowWarning("CPU和主板插槽不匹配", 2f);
                                        }else if(PlayerPrefs.GetString("language") == "french") {
                                            WarningTipManager.Instance.ShowWarning("Le processeur et le socket de la carte mère ne correspondent pas", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "german") {
                                            WarningTipManager.Instance.ShowWarning("CPU und Motherboard-Buchse stimmen nicht überein", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "spanish") {
                                            WarningTipManager.Instance.ShowWarning("La CPU y el zócalo de la placa base no coinciden", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "portuguese") {
                                            WarningTipManager.Instance.ShowWarning("Processador e soquete da placa-mãe não coincidem", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "japanese") {
                                            WarningTipManager.Instance.ShowWarning("CPUとマザーボードのソケットが一致していません", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "polish") {
                                            WarningTipManager.Instance.ShowWarning("Gniazdo procesora i płyty głównej nie pasuje", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "russian") {
                                            WarningTipManager.Instance.ShowWarning("Процессор и материнская плата не совпадают", 2f);
                                        }
                                        else if(PlayerPrefs.GetString("language") == "turkish") {
                                            WarningTipManager.Instance.ShowWarning("İşlemci ve anakart soketi uyuşmuyor", 2f);
                                        }

                                    }
                                }
                            }
                        }else if(slotComponentName == "ram") {
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isRam) {
                                Item temItem = inventory.movingItem;
                                float temdurability = 0;
                                temdurability = inventory.durability;
                                inventory.durability = durability;
                                inventory.movingItem = myItem;
                                durability = temdurability;
                                myItem = temItem;
                                SetSlot();
                            }
                        }else if(slotComponentName == "displaycard") {
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isDisplayCard) {
                                Item temItem = inventory.movingItem;
                                float temdurability = 0;
                                temdurability = inventory.durability;
                                inventory.durability = durability;
                                inventory.movingItem = myItem;
                                durability = temdurability;
                                myItem = temItem;
                                SetSlot();
                            }
                        }else if(slotComponentName == "ssd") {
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isHdd) {
                                Item temItem = inventory.movingItem;
                                float temdurability = 0;
                                temdurability = inventory.durability;
                                inventory.durability = durability;
                                inventory.movingItem = myItem;
                                durability = temdurability;
                                myItem = temItem;
                                SetSlot();
                            }
                        }
                    }else if(isFridgeSlot) {
                        if(inventory.movingItem.isFood) {
                            Item temItem = inventory.movingItem;
                            float temdurability = 0;
                            temdurability = inventory.durability;
                            inventory.durability = durability;
                            inventory.movingItem = myItem;
                            durability = temdurability;
                            myItem = temItem;
                            SetSlot();
                        }else {
                            if(PlayerPrefs.GetString("language") == "english") {
                                WarningTipManager.Instance.ShowWarning("I can only put food in the fridge",1.5f);
                            }else if(PlayerPrefs.GetString("language") == "chinese") {
                                WarningTipManager.Instance.ShowWarning("我只能把食物放在冰箱里", 2f);
                            }else if(PlayerPrefs.GetString("language") == "french") {
                                WarningTipManager.Instance.ShowWarning("Je ne peux mettre de la nourriture qu'au réfrigérateur", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "german") {
                                WarningTipManager.Instance.ShowWarning("Ich kann nur Essen in den Kühlschrank stellen", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "spanish") {
                                WarningTipManager.Instance.ShowWarning("Solo puedo poner comida en la nevera", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "portuguese") {
                                WarningTipManager.Instance.ShowWarning("Só posso colocar comida na geladeira", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "japanese") {
                                WarningTipManager.Instance.ShowWarning("冷蔵庫にしか入れられない", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "polish") {
                                WarningTipManager.Instance.ShowWarning("Mogę tylko wkładać jedzenie do lodówki", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "russian") {
                                WarningTipManager.Instance.ShowWarning("Я могу только положить еду в холодильник", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "turkish") {
                                WarningTipManager.Instance.ShowWarning("Sadece buzdolabına yiyecek koyabilirim", 2f);
                            }
                        }
                    }else if(isWasherSlot) {
                        if(inventory.movingItem.isCloth) {
                            Item temItem = inventory.movingItem;
                            float temdurability = 0;
                            temdurability = inventory.durability;
                            inventory.durability = durability;
                            inventory.movingItem = myItem;
                            durability = temdurability;
                            myItem = temItem;
                            SetSlot();
                        }else {
                            if(PlayerPrefs.GetString("language") == "english") {
                                WarningTipManager.Instance.ShowWarning("I can only put clothes in the washer",1.5f);
                            }else if(PlayerPrefs.GetString("language") == "chinese") {
                                WarningTipManager.Instance.ShowWarning("我只能把衣服放在洗衣机里", 2f);
                            }else if(PlayerPrefs.GetString("language") == "french") {
                                WarningTipManager.Instance.ShowWarning("Je ne peux mettre que des vêtements dans la laveuse", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "german") {
                                WarningTipManager.Instance.ShowWarning("Ich kann nur Kleidung in die Waschmaschine legen", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "spanish") {
                                WarningTipManager.Instance.ShowWarning("Solo puedo poner ropa en la lavadora", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "portuguese") {
                                WarningTipManager.Instance.ShowWarning("Só posso colocar roupas na lavadora", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "japanese") {
                                WarningTipManager.Instance.ShowWarning("私は洗濯機に服を入れることができるだけです", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "polish") {
                                WarningTipManager.Instance.ShowWarning("Mogę tylko włożyć ubrania do pralki", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "russian") {
                                WarningTipManager.Instance.ShowWarning("Я могу только положить одежду в стиральную машину", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "turkish") {
                                WarningTipManager.Instance.ShowWarning("Sadece çamaşır makinesine kıyafet koyabilirim", 2f);
                            }
                        }
                    }else if(isWearSlot) {
                        if(inventory.movingItem.isCloth && inventory.movingItem.message == slotWearName) {
                            Item temItem = inventory.movingItem;
                            float temdurability = 0;
                            temdurability = inventory.durability;
                            inventory.durability = durability;
                            inventory.movingItem = myItem;
                            durability = temdurability;
                            myItem = temItem;
                            SetSlot();
                        }else {
                            // The refusal text depends on the slot's wear name, not on the item
                            // held, so it tells what this slot accepts.
                            if(slotWearName == "hat") {
                                if(PlayerPrefs.GetString("language") == "english") {
                                    WarningTipManager.Instance.ShowWarning("I can just put on a hat", 1.5f);
                                }else if(PlayerPrefs.GetString("language") == "chinese") {
                                    WarningTipManager.Instance.ShowWarning("我可以戴上帽子", 2f);
                                }else if(PlayerPrefs.GetString("language") == "french") {
                                    WarningTipManager.Instance.ShowWarning("Je peux juste mettre un chapeau", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "german") {
                                    WarningTipManager.Instance.ShowWarning("Ich kann einfach einen Hut aufsetzen", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "spanish") {
                                    WarningTipManager.Instance.ShowWarning("Puedo ponerme un sombrero", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "portuguese") {
                                    WarningTipManager.Instance.ShowWarning("Posso apenas colocar um chapéu", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "japanese") {
                                    WarningTipManager.Instance.ShowWarning("帽子をかぶるだけでいい", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "polish") {
                                    WarningTipManager.Instance.ShowWarning("Mogę po prostu założyć kapelusz", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "russian") {
                                    WarningTipManager.Instance.ShowWarning("Я могу просто надеть шляпу", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "turkish") {
                                    WarningTipManager.Instance.ShowWarning("Sadece bir şapka takabilirim", 2f);
                                }
                            }else if(slotWearName == "shoes") {
                                if(PlayerPrefs.GetString("language") == "english") {
                                    WarningTipManager.Instance.ShowWarning("I can just put on a shoe", 1.5f);
                                }else if(PlayerPrefs.GetString("language") == "chinese") {
                                    WarningTipManager.Instance.ShowWarning("我可以穿上鞋子", 2f);
                                }else if(PlayerPrefs.GetString("language") == "french") {
                                    WarningTipManager.Instance.ShowWarning("Je peux juste mettre une chaussure", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "german") {
                                    WarningTipManager.Instance.ShowWarning("Ich kann einfach einen Schuh anziehen", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "spanish") {
                                    WarningTipManager.Instance.ShowWarning("Puedo ponerme un zapato", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "portuguese") {
                                    WarningTipManager.Instance.ShowWarning("Posso colocar um sapato", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "japanese") {
                                    WarningTipManager.Instance.ShowWarning("靴を履くだけ", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "polish") {
                                    WarningTipManager.Instance.ShowWarning("Mogę po prostu założyć but", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "russian") {
                                    WarningTipManager.Instance.ShowWarning("Я могу просто надеть обувь", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "turkish") {
                                    WarningTipManager.Instance.ShowWarning("Buraya sadece bir ayakkabı koyabilirim", 2f);
                                }
                            }else if(slotWearName == "pant") {
                                if(PlayerPrefs.GetString("language") == "english") {
                                    WarningTipManager.Instance.ShowWarning("I can just put on a pant", 1.5f);
                                }else if(PlayerPrefs.GetString("language") == "chinese") {
                                    WarningTipManager.Instance.ShowWarning("我可以穿上裤子", 2f);
                                }else if(PlayerPrefs.GetString("language") == "french") {
                                    WarningTipManager.Instance.ShowWarning("Je peux juste mettre un pantalon", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "german") {
                                    WarningTipManager.Instance.ShowWarning("Ich kann einfach eine Hose anziehen", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "spanish") {
                                    WarningTipManager.Instance.ShowWarning("Solo puedo ponerme un pantalón", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "portuguese") {
                                    WarningTipManager.Instance.ShowWarning("Posso colocar uma calça", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "japanese") {
                                    WarningTipManager.Instance.ShowWarning("パンツを履くだけ", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "polish") {
                                    WarningTipManager.Instance.ShowWarning("Mogę po prostu założyć spodnie", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "russian") {
                                    WarningTipManager.Instance.ShowWarning("Я могу просто надеть брюки", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "turkish") {
                                    WarningTipManager.Instance.ShowWarning("Buraya sadece bir pantolon koyabilirim", 2f);
                                }
                            }else if(slotWearName == "torso") {
                                if(PlayerPrefs.GetString("language") == "english") {
                                    WarningTipManager.Instance.ShowWarning("I can just put on a t-shirt", 1.5f);
                                }else if(PlayerPrefs.GetString("language") == "chinese") {
                                    WarningTipManager.Instance.ShowWarning("我可以穿一件T恤", 2f);
                                }else if(PlayerPrefs.GetString("language") == "french") {
                                    WarningTipManager.Instance.ShowWarning("Je peux juste mettre un t-shirt", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "german") {
                                    WarningTipManager.Instance.ShowWarning("Ich kann einfach ein T-Shirt anziehen", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "spanish") {
                                    WarningTipManager.Instance.ShowWarning("Puedo ponerme una camiseta", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "portuguese") {
                                    WarningTipManager.Instance.ShowWarning("Posso colocar uma camiseta", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "japanese") {
                                    WarningTipManager.Instance.ShowWarning("Tシャツを着るだけでいい", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "polish") {
                                    WarningTipManager.Instance.ShowWarning("Mogę po prostu założyć koszulkę", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "russian") {
                                    WarningTipManager.Instance.ShowWarning("Я могу просто надеть футболку", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "turkish") {
                                    WarningTipManager.Instance.ShowWarning("Buraya sadece bir tişört koyabilirim", 2f);
                                }
                            }
                        }
                    }else {
                        // Plain inventory slot: an unconditional exchange of item and durability
                        // with the cursor.
                        Item temItem = inventory.movingItem;
                        float temdurability = 0;
                        temdurability = inventory.durability;
                        inventory.durability = durability;
                        inventory.movingItem = myItem;
                        durability = temdurability;
                        myItem = temItem;
                        SetSlot();
                        if(isHandSlot) {
                            PlayerController.Instance.playerRay.HandItemChange(inventory.movingItem, myItem);
                        }
                    }
                }
                // slotDrop plays on every click on a filled slot while no hand action runs. That
                // includes clicks refused with a warning and held items that were silently
                // ignored.
                AudioManager.Instance.PlaySound(AudioManager.Instance.slotDrop,0.1f,0);
            }else {
                // Empty slot: only a held item can be dropped in, and an empty cursor leaves
                // nothing to do. The inventoryMove sound plays before any checks, so a rejected
                // drop still makes it.
                if(inventory.movingItem != null) {
                    AudioManager.Instance.PlaySound(AudioManager.Instance.inventoryMove,0.05f,0);
                    if(isComponentSlot) {
                        // The same motherboard rules as the swap apply, but the cursor is emptied
                        // instead of receiving an item. A held board is accepted when the CPU slot
                        // is empty or their socket names match.
                        if(slotComponentName == "motherboard") {
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isMotherboard) {
                                if(PlayerController.Instance.casePanel.cpu.myItem == null) {
                                    // Placement order: item, then durability, then clearing the
                                    // cursor. The cursor's durability value stays in
                                    // inventory.durability until the next pick-up overwrites it.
                                    myItem = inventory.movingItem;
                                    durability = inventory.durability;
                                    inventory.movingItem = null;
                                    SetSlot();
                                }else {
                                    if(PlayerController.Instance.casePanel.cpu.myItem.socketName == inventory.movingItem.socketName) {
                                        myItem = inventory.movingItem;
                                        durability = inventory.durability;
                                        inventory.movingItem = null;
                                        SetSlot();
                                    }else {
                                        // Unlike the swap path, this refusal shows a single fixed
                                        // text and does not branch on the language setting.
                                        WarningTipManager.Instance.ShowWarning("Cpu and motherboard socket do not match",1.5f);
                                    }
                                }
                            }
                        }else if(slotComponentName == "cpu") {
                            // A CPU drops in when no mainboard is fitted or the mainboard's
                            // socketName equals the CPU's. movingItem is cleared before durability
                            // is read, which is harmless because durability is a separate field.
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isCpu) {
                                if(PlayerController.Instance.casePanel.mainboard.myItem == null) {
                                    myItem = inventory.movingItem;
                                    inventory.movingItem = null;
                                    durability = inventory.durability;
                                    SetSlot();
                                }else {
                                    if(PlayerController.Instance.casePanel.mainboard.myItem.socketName == inventory.movingItem.socketName) {
                                        myItem = inventory.movingItem;
                                        inventory.movingItem = null;
                                        durability = inventory.durability;
                                        SetSlot();
                                    }else {
                                        // A mismatched CPU stays on the cursor, and this
                                        // fixed-text warning is shown.
                                        WarningTipManager.Instance.ShowWarning("motherboard and cpu socket do not match",1.5f);
                                    }
                                }
                            }
                        }else if(slotComponentName == "ram") {
                            // RAM, display cards and HDDs are placed on the kind flag alone. A
                            // wrong kind leaves the cursor unchanged, and no warning appears.
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isRam) {
                                myItem = inventory.movingItem;
                                inventory.movingItem = null;
                                durability = inventory.durability;
                                SetSlot();
                            }
                        }else if(slotComponentName == "displaycard") {
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isDisplayCard) {
                                myItem = inventory.movingItem;
                                inventory.movingItem = null;
                                durability = inventory.durability;
                                SetSlot();
                            }
                        }else if(slotComponentName == "ssd") {
                            if(inventory.movingItem.isComputerComponents && inventory.movingItem.isHdd) {
                                myItem = inventory.movingItem;
                                inventory.movingItem = null;
                                durability = inventory.durability;
                                SetSlot();
                            }
                        }
                    }else if(isFridgeSlot) {
                        // An empty fridge slot takes food with its durability and empties the
                        // cursor. Other items trigger the localized warning.
                        if(inventory.movingItem.isFood) {
                            myItem = inventory.movingItem;
                            inventory.movingItem = null;
                            durability = inventory.durability;
                            SetSlot();
                        }else {
                            if(PlayerPrefs.GetString("language") == "english") {
                                WarningTipManager.Instance.ShowWarning("I can only put food in the fridge",1.5f);
                            }else if(PlayerPrefs.GetString("language") == "chinese") {
                                WarningTipManager.Instance.ShowWarning("我只能把食物放在冰箱里", 2f);
                            }else if(PlayerPrefs.GetString("language") == "french") {
                                WarningTipManager.Instance.ShowWarning("Je ne peux mettre de la nourriture qu'au réfrigérateur", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "german") {
                                WarningTipManager.Instance.ShowWarning("Ich kann nur Essen in den Kühlschrank stellen", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "spanish") {
                                WarningTipManager.Instance.ShowWarning("Solo puedo poner comida en la nevera", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "portuguese") {
                                WarningTipManager.Instance.ShowWarning("Só posso colocar comida na geladeira", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "japanese") {
                                WarningTipManager.Instance.ShowWarning("冷蔵庫にしか入れられない", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "polish") {
                                WarningTipManager.Instance.ShowWarning("Mogę tylko wkładać jedzenie do lodówki", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "russian") {
                                WarningTipManager.Instance.ShowWarning("Я могу только положить еду в холодильник", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "turkish") {
                                WarningTipManager.Instance.ShowWarning("Sadece buzdolabına yiyecek koyabilirim", 2f);
                            }
                        }
                    }else if(isWasherSlot) {
                        // An empty washer slot takes clothes only, and everything else is refused
                        // with a warning.
                        if(inventory.movingItem.isCloth) {
                            myItem = inventory.movingItem;
                            inventory.movingItem = null;
                            durability = inventory.durability;
                            SetSlot();
                        }else {
                            if(PlayerPrefs.GetString("language") == "english") {
                                WarningTipManager.Instance.ShowWarning("I can only put clothes in the washer",1.5f);
                            }else if(PlayerPrefs.GetString("language") == "chinese") {
                                WarningTipManager.Instance.ShowWarning("我只能把衣服放在洗衣机里", 2f);
                            }else if(PlayerPrefs.GetString("language") == "french") {
                                WarningTipManager.Instance.ShowWarning("Je ne peux mettre que des vêtements dans la laveuse", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "german") {
                                WarningTipManager.Instance.ShowWarning("Ich kann nur Kleidung in die Waschmaschine legen", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "spanish") {
                                WarningTipManager.Instance.ShowWarning("Solo puedo poner ropa en la lavadora", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "portuguese") {
                                WarningTipManager.Instance.ShowWarning("Só posso colocar roupas na lavadora", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "japanese") {
                                WarningTipManager.Instance.ShowWarning("私は洗濯機に服を入れることができるだけです", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "polish") {
                                WarningTipManager.Instance.ShowWarning("Mogę tylko włożyć ubrania do pralki", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "russian") {
                                WarningTipManager.Instance.ShowWarning("Я могу только положить одежду в стиральную машину", 2f);
                            }
                            else if(PlayerPrefs.GetString("language") == "turkish") {
                                WarningTipManager.Instance.ShowWarning("Sadece çamaşır makinesine kıyafet koyabilirim", 2f);
                            }
                        }
                    }else if(isWearSlot) {
                        // An empty wear slot takes a cloth item only when its message equals
                        // slotWearName. The refusal text is picked by the slot's wear name, as in
                        // the swap path.
                        if(inventory.movingItem.isCloth && inventory.movingItem.message == slotWearName) {
                            myItem = inventory.movingItem;
                            inventory.movingItem = null;
                            durability = inventory.durability;
                            SetSlot();
                        }else {
                            if(slotWearName == "hat") {
                                if(PlayerPrefs.GetString("language") == "english") {
                                    WarningTipManager.Instance.ShowWarning("I can just put on a hat", 1.5f);
                                }else if(PlayerPrefs.GetString("language") == "chinese") {
                                    WarningTipManager.Instance.ShowWarning("我可以戴上帽子", 2f);
                                }else if(PlayerPrefs.GetString("language") == "french") {
                                    WarningTipManager.Instance.ShowWarning("Je peux juste mettre un chapeau", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "german") {
                                    WarningTipManager.Instance.ShowWarning("Ich kann einfach einen Hut aufsetzen", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "spanish") {
                                    WarningTipManager.Instance.ShowWarning("Puedo ponerme un sombrero", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "portuguese") {
                                    WarningTipManager.Instance.ShowWarning("Posso apenas colocar um chapéu", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "japanese") {
                                    WarningTipManager.Instance.ShowWarning("帽子をかぶるだけでいい", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "polish") {
                                    WarningTipManager.Instance.ShowWarning("Mogę po prostu założyć kapelusz", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "russian") {
                                    WarningTipManager.Instance.ShowWarning("Я могу просто надеть шляпу", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "turkish") {
                                    WarningTipManager.Instance.ShowWarning("Sadece bir şapka takabilirim", 2f);
                                }
                            }else if(slotWearName == "shoes") {
                                if(PlayerPrefs.GetString("language") == "english") {
                                    WarningTipManager.Instance.ShowWarning("I can just put on a shoe", 1.5f);
                                }else if(PlayerPrefs.GetString("language") == "chinese") {
                                    WarningTipManager.Instance.ShowWarning("我可以穿上鞋子", 2f);
                                }else if(PlayerPrefs.GetString("language") == "french") {
                                    WarningTipManager.Instance.ShowWarning("Je peux juste mettre une chaussure", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "german") {
                                    WarningTipManager.Instance.ShowWarning("Ich kann einfach einen Schuh anziehen", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "spanish") {
                                    WarningTipManager.Instance.ShowWarning("Puedo ponerme un zapato", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "portuguese") {
                                    WarningTipManager.Instance.ShowWarning("Posso colocar um sapato", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "japanese") {
                                    WarningTipManager.Instance.ShowWarning("靴を履くだけ", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "polish") {
                                    WarningTipManager.Instance.ShowWarning("Mogę po prostu założyć but", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "russian") {
                                    WarningTipManager.Instance.ShowWarning("Я могу просто надеть обувь", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "turkish") {
                                    WarningTipManager.Instance.ShowWarning("Buraya sadece bir ayakkabı koyabilirim", 2f);
                                }
                            }else if(slotWearName == "pant") {
                                if(PlayerPrefs.GetString("language") == "english") {
                                    WarningTipManager.Instance.ShowWarning("I can just put on a pant", 1.5f);
                                }else if(PlayerPrefs.GetString("language") == "chinese") {
                                    WarningTipManager.Instance.ShowWarning("我可以穿上裤子", 2f);
                                }else if(PlayerPrefs.GetString("language") == "french") {
                                    WarningTipManager.Instance.ShowWarning("Je peux juste mettre un pantalon", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "german") {
                                    WarningTipManager.Instance.ShowWarning("Ich kann einfach eine Hose anziehen", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "spanish") {
                                    WarningTipManager.Instance.ShowWarning("Solo puedo ponerme un pantalón", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "portuguese") {
                                    WarningTipManager.Instance.ShowWarning("Posso colocar uma calça", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "japanese") {
                                    WarningTipManager.Instance.ShowWarning("パンツを履くだけ", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "polish") {
                                    WarningTipManager.Instance.ShowWarning("Mogę po prostu założyć spodnie", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "russian") {
                                    WarningTipManager.Instance.ShowWarning("Я могу просто надеть брюки", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "turkish") {
                                    WarningTipManager.Instance.ShowWarning("Buraya sadece bir pantolon koyabilirim", 2f);
                                }
                            }else if(slotWearName == "torso") {
                                if(PlayerPrefs.GetString("language") == "english") {
                                    WarningTipManager.Instance.ShowWarning("I can just put on a t-shirt", 1.5f);
                                }else if(PlayerPrefs.GetString("language") == "chinese") {
                                    WarningTipManager.Instance.ShowWarning("我可以穿一件T恤", 2f);
                                }else if(PlayerPrefs.GetString("language") == "french") {
                                    WarningTipManager.Instance.ShowWarning("Je peux juste mettre un t-shirt", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "german") {
                                    WarningTipManager.Instance.ShowWarning("Ich kann einfach ein T-Shirt anziehen", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "spanish") {
                                    WarningTipManager.Instance.ShowWarning("Puedo ponerme una camiseta", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "portuguese") {
                                    WarningTipManager.Instance.ShowWarning("Posso colocar uma camiseta", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "japanese") {
                                    WarningTipManager.Instance.ShowWarning("Tシャツを着るだけでいい", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "polish") {
                                    WarningTipManager.Instance.ShowWarning("Mogę po prostu założyć koszulkę", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "russian") {
                                    WarningTipManager.Instance.ShowWarning("Я могу просто надеть футболку", 2f);
                                }
                                else if(PlayerPrefs.GetString("language") == "turkish") {
                                    WarningTipManager.Instance.ShowWarning("Buraya sadece bir tişört koyabilirim", 2f);
                                }
                            }
                        }
                    }else {
                        // Plain or hand slot: the held item and its durability move in and the
                        // cursor is emptied. For a hand slot, HandItemAdded then receives the new
                        // item with 2f.
                        if(myItem == null) {
                            myItem = inventory.movingItem;
                            inventory.movingItem = null;
                            durability = inventory.durability;
                            SetSlot();
                            if(isHandSlot) {
                                PlayerController.Instance.playerRay.HandItemAdded(myItem,2f);
                            }
                        }
                    }
                }
            }
        }
        // Runs after the move, so it tests whatever the cursor holds now. That is the item just
        // swapped out, or still the held item after a refusal. The comparison ignores case, so
        // "RAM" and "ram" match here, unlike the exact check at the start.
        if(isComponentSlot && inventory.movingItem != null) {
            if(slotComponentName.ToLower() == inventory.movingItem.componentType.ToLower()) {
                inventory.lastTakedSlot = this;
            }
        }
    }
    /// <summary>
    /// Writes two PlayerPrefs entries keyed by slotNumber. For example, slot 4 uses "savemyslot4"
    /// and "savemydurability4". A filled non-component slot stores myItem.itemName, which is the
    /// value LoadSlot searches for. Empty slots and every component slot store "noitem" and 0, so
    /// installed components are not kept through these keys.
    /// </summary>
    public void SaveSlot() {
        if(myItem!=null) {
            if(!isComponentSlot) {
                PlayerPrefs.SetString("savemyslot" + slotNumber, myItem.itemName);
                PlayerPrefs.SetFloat("savemydurability" + slotNumber, durability);
            }else {
                PlayerPrefs.SetString("savemyslot" + slotNumber, "noitem");
                PlayerPrefs.SetFloat("savemydurability" + slotNumber, 0);
            }

        }else {
            PlayerPrefs.SetString("savemyslot" + slotNumber, "noitem");
            PlayerPrefs.SetFloat("savemydurability" + slotNumber, 0);
        }
    }
    /// <summary>
    /// Restores a slot from the keys written by SaveSlot. A stored "noitem" changes nothing, and
    /// the slot keeps whatever it held before. Component slots are never restored here, which
    /// matches SaveSlot writing "noitem" for them.
    /// </summary>
    public void LoadSlot() {
        if(PlayerPrefs.GetString("savemyslot" + slotNumber) != "noitem") {
            if(!isComponentSlot) {
                string savedItemName = PlayerPrefs.GetString("savemyslot" + slotNumber);
                // Durability is assigned before the item lookup, so it is set even when no item
                // name matches.
                durability = PlayerPrefs.GetFloat("savemydurability" + slotNumber);
                // Linear search through the shared item list; the first Item whose itemName equals
                // the saved name wins. If none matches, myItem keeps its previous value.
                foreach(Item i in AllGameObjets.Instance.allItems) {
                    if(i.itemName == savedItemName) {
                        myItem = i;
                        break;
                    }
                }
                SetSlot();
                if(isHandSlot) {
                    // A restored hand slot tells playerRay about the item, passing 0.01f and true
                    // instead of the 2f used on clicks.
                    PlayerController.Instance.playerRay.HandItemAdded(myItem,0.01f,true);
                }
            }
        }
    }
}
