/*
 * Checks the food cart and the Zamazor cart through Runner scripts built from the Shop and Buy
 * helpers. Shop creates the buyable items, a cart of the given kind and two delivery spawn points
 * for one house; Buy adds items and opens the cart so it totals. Tests then pay by card and check
 * the balance, the order list, quest completion and where the delivered boxes appear.
 */
namespace Game.Tests;

// The food shop and Zamazor: the cart, paying by card, the orders' delivery, the shop's tabs and its nightly restock.
public class ShopTests
{
    // An English game with 100 on the card, the sounds and the warning toast (the other shops' tests start from it too).
    internal const string Card = @"call PlayerPrefs.SetString(language, english)
call PlayerPrefs.SetFloat(cardmoney, 100)
add AudioManager
add WarningTipManager
";

    /// <summary>
    /// Two quests whose numbers the tests set, a house number, and one order row and one
    /// cart-product row used as templates.
    /// </summary>
    const string Scene = Card + @"add QuestManager
fill QuestManager.allQuests 2 Quest
add HouseNumber
add Orders Order
add Product Row
";

    // The shop's items and its cart, which delivers to two spawn points of the given house.
    static string Shop(string cart, int house, params (string name, string group, int price)[] items) =>
        Scene + string.Concat(items.Select(i => $@"add BuyableItem {i.name}
set {i.name}.BuyableItem.isFoodItem {cart == "FoodCart"}
set {i.name}.BuyableItem.myItem.itemName {i.name}
set {i.name}.BuyableItem.myItem.itemGroup {i.group}
set {i.name}.BuyableItem.myItem.itemPrice {i.price}
")) + $@"add {cart}
set {cart}.orderObj Order
set {cart}.cart.isFoodCart {cart == "FoodCart"}
set {cart}.cart.productObj Row
call {cart}.cart.gameObject.SetActive(false)
set HouseNumber.houseNumber {house}
fill {cart}.home{house}CardboardSpawnPos 2
set {cart}.home{house}CardboardSpawnPos[0].position (1,0,2)
set {cart}.home{house}CardboardSpawnPos[1].position (3,0,1)
";

    // Puts the items in the cart and opens it, which totals it.
    static string Buy(string cart, params string[] names) =>
        string.Concat(names.Select(n => $"call {n}.BuyableItem.BuyItem()\n")) + $"call {cart}.cart.gameObject.SetActive(true)\nframes 1\nprint {cart}.priceTxt.text\n";

    [Fact]
    public void FoodIsPaidByCardAndDeliveredHomeThirtySecondsLater()
    {
        using var r = new Runner();
        // Pizza 20 plus Cola 10 totals 30.0$. Deleting the second row leaves one item for 20.0$,
        // and paying brings the card from 100 to 80 and completes quest 10. The door rings between
        // 29.5 s and 30.5 s, and the pizza box appears at the first spawn point.
        var o = r.Lines(Shop("FoodCart", 1, ("Pizza", "food", 20), ("Cola", "food", 10)) + @"set QuestManager.allQuests[0].questNumber 10
add Parts PizzaBox
set PizzaBox.Parts.item Pizza.BuyableItem.myItem
fill FoodCart.foodItems 1
set FoodCart.foodItems[0] PizzaBox
" + Buy("FoodCart", "Pizza", "Cola") + @"call FoodCart.cart.productSpawnPos.children[1].gameObject.Product.DeleteThisProductInCart()
frames 1
print FoodCart.cartCountTxt.text
print FoodCart.priceTxt.text
call FoodCart.CompletePayment()
call PlayerPrefs.GetFloat(cardmoney)
print FoodCart.allOrderList[0].priceTxt.text
print FoodCart.allOrderList[0].orderCountTxt.text
print FoodCart.cart.productSpawnPos.childCount
call PlayerPrefs.GetInt(slsquest10)
wait 29.5
print FoodCart.home1DoorAudioSource.played
wait 1
print FoodCart.home1DoorAudioSource.played
print PizzaBox(Clone).transform.position
");
        Assert.Equal(new[] { "30.0$", "1", "20.0$", "80", "20.0$", "1", "0", "50", "[]", "[FoodCart.doorRing]", "(1.00, 0.00, 2.00)" }, o);
    }

    [Fact]
    public void AnEmptyCartCannotBePaidAndTooLittleMoneyWarns()
    {
        using var r = new Runner();
        // With an empty cart, pay is disabled. A 120 steak against 100 on the card warns, leaves
        // the balance at 100 and creates no order.
        var o = r.Lines(Shop("FoodCart", 1, ("Steak", "food", 120)) + @"frames 1
print FoodCart.completePaymentBtn.interactable
" + Buy("FoodCart", "Steak") + @"print FoodCart.completePaymentBtn.interactable
call FoodCart.CompletePayment()
print WarningTipManager.destTxt.text
call PlayerPrefs.GetFloat(cardmoney)
print FoodCart.allOrderList
");
        Assert.Equal(new[] { "False", "120.0$", "True", "Not enough balance on credit card", "100", "[]" }, o);
    }

    [Fact]
    public void ZamazorOrderCompletesItsQuestsAndArrivesAsBoxesAfterSleep()
    {
        using var r = new Runner();
        // Mic 30 plus Toilet 20 is 50, which leaves 50 on the card and completes both quests.
        // After SpawnMyOrdersMethod, the printed box is at the second spawn point, holds Toilet,
        // and the order is marked completed.
        var o = r.Lines(Shop("ZamazorCart", 2, ("Mic", "microphone", 30), ("Toilet", "toilet", 20)) + @"set QuestManager.allQuests[0].questNumber 8
set QuestManager.allQuests[1].questNumber 11
add Cardboard Box
fill ZamazorCart.cardboards 1
set ZamazorCart.cardboards[0] Box
" + Buy("ZamazorCart", "Mic", "Toilet") + @"call ZamazorCart.CompletePayment()
call PlayerPrefs.GetFloat(cardmoney)
print ZamazorCart.allOrderList[0].priceTxt.text
print ZamazorCart.allOrderList[0].orderCountTxt.text
call PlayerPrefs.GetInt(slsquest8)
call PlayerPrefs.GetInt(slsquest11)
call ZamazorCart.SpawnMyOrdersMethod()
wait 0.5
print Box(Clone).transform.position
print Box(Clone).Cardboard.cardboardItem.itemName
print ZamazorCart.allOrderList[0].orderCompleted
");
        Assert.Equal(new[] { "50.0$", "50", "50.0$", "2", "50", "50", "(3.00, 0.00, 1.00)", "Toilet", "True" }, o);
    }

    [Fact]
    public void ZamazorTabsSwitchAndTheShopRestocksEachNight()
    {
        using var r = new Runner();
        // Opening panel 2 leaves only that panel active, and Sleep makes the hidden product
        // visible again.
        var o = r.Lines(@"add AudioManager
add ZamazorPage
fill ZamazorPage.allLeftPanels 3
add ZamazorProducts Chair
add ZamazorShop
fill ZamazorShop.zamazorProducts 1
set ZamazorShop.zamazorProducts[0] Chair
call ZamazorPage.OpenPanel(ZamazorPage.allLeftPanels[2])
print ZamazorPage.allLeftPanels
call Chair.SetActive(false)
call ZamazorShop.Sleep()
print Chair.activeSelf
");
        Assert.Equal(new[] { "[allLeftPanels0 (GameObject, inactive), allLeftPanels1 (GameObject, inactive), allLeftPanels2 (GameObject, active)]", "True" }, o);
    }
}
