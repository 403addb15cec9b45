/*
 * Keeps the player's bills as UI objects spawned from a prefab, links each one to a BillSaver slot
 * for persistence, and runs the billing cycle. CheckCurrentBill walks the live bills list and
 * counts down due dates. For overdue bills it either charges a stored balance or issues a penalty
 * bill at double the price. CheckBillStatus issues electricity and loan bills and then applies the
 * changes CheckCurrentBill queued. Because CheckCurrentBill iterates bills with foreach, new
 * penalty bills wait in afterSavedBills and settled bills wait in afterDeletedBills until
 * CheckBillStatus flushes both. Balances, the language choice, the electricity countdown and loan
 * data all live in PlayerPrefs, and every notice is chosen by matching the stored language string
 * against ten fixed values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Scene-wide singleton reached through Instance; its billing methods call MailManager.Instance and
/// PhoneManager.Instance, so both must already exist when those methods run.
/// </summary>
public class BillManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to whichever BillManager woke last; with two of these components in a scene,
    /// the later one replaces the earlier.
    /// </summary>
    public static BillManager Instance;

    /// <summary>
    /// Prefab cloned for every bill; its root must carry a Bills component, because every
    /// GenerateBill overload reads that component straight away.
    /// </summary>
    public GameObject billsObj;

    /// <summary>
    /// Fixed pool of persistence slots. A slot counts as free while its myBill is null; the first
    /// two GenerateBill overloads claim the first free slot in array order, and SaveBills and
    /// LoadBills visit every slot.
    /// </summary>
    public BillSaver[] billSaver;

    /// <summary>
    /// Parent for spawned bill objects; instantiation passes false for world-position-stays, so
    /// each clone keeps its local layout under this transform.
    /// </summary>
    public Transform billObjParent;
    /// <summary>
    /// Live bills that CheckCurrentBill ages and settles; its Count also drives the notification
    /// badge in Update.
    /// </summary>
    public List<Bills> bills;
    /// <summary>
    /// Bills created while CheckCurrentBill is looping over bills. They are held here because
    /// adding to a List during its own foreach throws InvalidOperationException, and
    /// CheckBillStatus later moves them into bills.
    /// </summary>
    public List<Bills> afterSavedBills;
    /// <summary>
    /// Bills that were paid or replaced by a penalty during CheckCurrentBill; CheckBillStatus calls
    /// ForceDestory on each one and then clears the list.
    /// </summary>
    public List<Bills> afterDeletedBills;

    /// <summary>
    /// Badge text showing how many live bills exist.
    /// </summary>
    public Text billNotificationTxt;

    /// <summary>
    /// Countdown of CheckBillStatus calls until the next electricity bill; starting from 3, every
    /// third call issues one. The value is persisted under the "electricBillCheck" key.
    /// </summary>
    public int electricBillCheck = 3;

    /// <summary>
    /// Parts counted toward the most recent electricity bill; cleared and rebuilt each time one is
    /// issued.
    /// </summary>
    public List<Parts> payedParts;
    /// <summary>
    /// Total of the most recent electricity bill, kept after the bill is made.
    /// </summary>
    public float electiricbillValue;

    void Awake()
    {
        // Assigned in Awake rather than Start so other components can already use Instance from
        // their own Start.
        Instance = this;
    }
    void Start()
    {
        // Overwrites the inspector value with the saved countdown. A missing key reads as 0 from
        // PlayerPrefs.GetInt.
        electricBillCheck = PlayerPrefs.GetInt("electricBillCheck");
        // Zero or negative, including the missing-key case, resets to 3, so a new game waits a
        // full three calls before the first electricity bill.
        if (electricBillCheck <= 0)
        {
            electricBillCheck = 3;
        }
    }
    /// <summary>
    /// Refreshes the badge every frame rather than on change, so it follows every path that edits
    /// bills, including the flush in CheckBillStatus.
    /// </summary>
    void Update()
    {
        // One or more bills prints the count, e.g. "2"; an empty list blanks the badge instead of
        // showing "0".
        if (bills.Count >= 1)
        {
            billNotificationTxt.text = bills.Count.ToString();
        }
        else
        {
            billNotificationTxt.text = "";
        }
    }
    /// <summary>
    /// Spawns a bill and, when afterSave is true, puts it in afterSavedBills instead of bills.
    /// CheckCurrentBill uses this overload for penalty bills because it is mid-foreach over bills.
    /// With afterSave false, the bill is still shown and linked to a slot but joins neither list.
    /// </summary>
    public void GenerateBill(string billName, float billprice, int bilDueDate, bool afterSave)
    {
        GameObject bill = Instantiate(billsObj, billObjParent.transform, false);

        Bills findBill = bill.GetComponent<Bills>();

        findBill.billName = billName;
        findBill.billPrice = billprice;
        findBill.dueDate = bilDueDate;

        // Claims the first slot whose myBill is null and links both ways, bill to slot and slot to
        // bill. If every slot is taken, the loop ends without a link and mySaver is left
        // unassigned by this method.
        foreach (BillSaver saver in billSaver)
        {
            if (saver.myBill == null)
            {
                findBill.mySaver = saver;
                saver.myBill = findBill;
                break;
            }
        }
        // Deferred rather than added to bills, so the list CheckCurrentBill is enumerating is not
        // modified.
        if (afterSave == true)
        {
            afterSavedBills.Add(findBill);
        }
        // SetBill runs last, so it sees the name, price, due date and saver already in place.
        findBill.SetBill();
    }
    /// <summary>
    /// Same spawning and slot claim as the deferred overload, but adds straight to bills. Calling
    /// it is only safe while no foreach over bills is running; CheckBillStatus uses it for
    /// electricity and loan bills.
    /// </summary>
    public void GenerateBill(string billName, float billprice, int bilDueDate)
    {
        GameObject bill = Instantiate(billsObj, billObjParent.transform, false);

        Bills findBill = bill.GetComponent<Bills>();

        findBill.billName = billName;
        findBill.billPrice = billprice;
        findBill.dueDate = bilDueDate;

        foreach (BillSaver saver in billSaver)
        {
            if (saver.myBill == null)
            {
                findBill.mySaver = saver;
                saver.myBill = findBill;
                break;
            }
        }

        bills.Add(findBill);
        findBill.SetBill();
    }
    /// <summary>
    /// Spawns a bill bound to a given slot instead of searching for a free one, adds it to bills
    /// and returns it to the caller.
    /// </summary>
    public Bills GenerateBill(string billName, float billprice, int bilDueDate, BillSaver mySaver)
    {
        GameObject bill = Instantiate(billsObj, billObjParent.transform, false);

        Bills findBill = bill.GetComponent<Bills>();

        findBill.billName = billName;
        findBill.billPrice = billprice;
        findBill.dueDate = bilDueDate;

        // Only the bill-to-slot side is set here; this overload never writes mySaver.myBill, so
        // whether the slot records the bill is left to the caller.
        findBill.mySaver = mySaver;

        // Added directly to bills, so this overload must not be called from inside
        // CheckCurrentBill's loop.
        bills.Add(findBill);
        findBill.SetBill();
        return findBill;
    }

    /// <summary>
    /// Asks each slot to save itself, in array order; what gets written depends entirely on
    /// BillSaver.Save.
    /// </summary>
    public void SaveBills()
    {
        foreach (BillSaver saver in billSaver)
        {
            saver.Save();
        }
    }
    /// <summary>
    /// Asks each slot to restore itself, in array order; any bills it recreates come from
    /// BillSaver.Load.
    /// </summary>
    public void LoadBills()
    {
        foreach (BillSaver saver in billSaver)
        {
            saver.Load();
        }
    }
    /// <summary>
    /// Advances every live bill by one step. A bill with dueDate above 0 loses one day and redraws.
    /// A bill at 0 or below is settled. Bills whose name starts with "#" are paid automatically
    /// from the first balance that covers the whole price. Any other overdue bill is replaced by a
    /// penalty at double the price, due in 5 steps. Example: a 40 electricity bill created due 3
    /// reaches 0 after three calls, and the fourth call queues "#Penalty#Electricity bill" at 80.
    /// </summary>
    public void CheckCurrentBill()
    {
        if (bills.Count >= 1)
        {
            foreach (Bills bill in bills)
            {
                // Zero or less counts as overdue, so a bill created with due date 0, such as a
                // loan installment, is settled on the very next call.
                if (bill.dueDate <= 0)
                {
                    // The "#" prefix marks penalty bills made by this method. Only those are
                    // charged from stored money; ordinary overdue bills are never auto-charged.
                    if (bill.billName.StartsWith("#"))
                    {
                        // Sources are tried in a fixed order: bank, then card, then wallet. A
                        // single source must cover the full price, with no splitting. For example,
                        // with bank 30 and card 50, a 40 bill is charged to the card and the bank
                        // is untouched. An equal balance is enough, so a bank balance of 40 pays a
                        // 40 bill down to 0.
                        if (PlayerPrefs.GetFloat("bankmoney") >= bill.billPrice)
                        {
                            // Reads the balance again and writes it back minus the price, so the
                            // stored value changes at once for every other reader of that key.
                            PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") - bill.billPrice);
                            // Queued rather than removed, because bills is being enumerated; the
                            // bill object is destroyed later by CheckBillStatus.
                            afterDeletedBills.Add(bill);

                            // The notice includes the amount charged. If the saved language
                            // matches none of the ten branches, the charge still happens but no
                            // mail is sent.
                            if (PlayerPrefs.GetString("language") == "english")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Since you did not pay your " + bill.billName + " bill, your bank account was automatically charged. If you do not want this to happen, please pay your bills at the right time. Payment received:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "chinese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "由于您没有付款 " + bill.billName + " 帐单上，您的银行帐户已被自动扣款。 如果您不希望这种情况发生，请在正确的时间支付帐单。 已收到付款：" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "french")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Puisque vous n'avez pas payé votre " + bill.billName + " facture, votre compte bancaire a été automatiquement débité. Si vous ne souhaitez pas que cela se produise, veuillez payer vos factures au bon moment. Paiement reçu:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "german")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Da hast du deine nicht bezahlt " + bill.billName + " Rechnung wurde Ihr Bankkonto automatisch belastet. Wenn Sie dies nicht möchten, bezahlen Sie Ihre Rechnungen bitte zum richtigen Zeitpunkt. Zahlung erhalten:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "spanish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Como no pagaste tu " + bill.billName + " factura, su cuenta bancaria fue cargada automáticamente. Si no desea que esto suceda, pague sus facturas en el momento adecuado. Pago recibido:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "portuguese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Desde que você não pagou sua " + bill.billName + " fatura, sua conta bancária foi cobrada automaticamente. Se você não quiser que isso aconteça, pague suas contas no momento certo. Pagamento recebido:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "japanese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "あなたが支払わなかったので " + bill.billName + " 請求書、あなたの銀行口座は自動的に請求されました。 これを望まない場合は、適切なタイミングで支払いを行ってください。 お支払い頂いた：" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "polish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Ponieważ nie zapłaciłeś " + bill.billName + " rachunek, Twoje konto bankowe zostało automatycznie obciążone. Jeśli nie chcesz, aby tak się stało, opłać swoje rachunki we właściwym czasie. Otrzymano płatność:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "russian")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Поскольку вы не заплатили " + bill.billName + " счет, ваш банковский счет был автоматически списан. Если вы не хотите, чтобы это произошло, пожалуйста, оплачивайте свои счета в нужное время. Платеж получен:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "turkish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Ödeme yapmadığınız için " + bill.billName + " fatura, banka hesabınızdan otomatik olarak ödeme alındı. Bunun olmasını istemiyorsanız, lütfen faturalarınızı doğru zamanda ödeyin. Ödeme alındı:" + bill.billPrice);
                            }
                        }
                        else if (PlayerPrefs.GetFloat("cardmoney") >= bill.billPrice)
                        {
                            // Card is tried only when the bank balance is below the price.
                            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - bill.billPrice);
                            afterDeletedBills.Add(bill);
                            if (PlayerPrefs.GetString("language") == "english")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Since you did not pay your " + bill.billName + " bill, your credit card was automatically charged. If you do not want this to happen, please pay your bills at the right time. Payment received:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "chinese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "由于您没有付款 " + bill.billName + " 帐单上，您的信用卡会自动收费。 如果您不希望这种情况发生，请在正确的时间支付帐单。 已收到付款：" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "french")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Puisque vous n'avez pas payé votre " + bill.billName + " facture, votre carte de crédit a été automatiquement débitée. Si vous ne souhaitez pas que cela se produise, veuillez payer vos factures au bon moment. Paiement reçu:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "german")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Da hast du deine nicht bezahlt " + bill.billName + " Rechnung wurde Ihre Kreditkarte automatisch belastet. Wenn Sie dies nicht möchten, bezahlen Sie Ihre Rechnungen bitte zum richtigen Zeitpunkt. Zahlung erhalten:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "spanish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Como no pagaste tu " + bill.billName + " factura, su tarjeta de crédito fue cargada automáticamente. Si no desea que esto suceda, pague sus facturas en el momento adecuado. Pago recibido:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "portuguese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Desde que você não pagou sua " + bill.billName + " fatura, seu cartão de crédito foi cobrado automaticamente. Se você não quiser que isso aconteça, pague suas contas no momento certo. Pagamento recebido:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "japanese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "あなたが支払わなかったので " + bill.billName + " 請求書、あなたのクレジットカードは自動的に請求されました。 これを望まない場合は、適切なタイミングで支払いを行ってください。 お支払い頂いた：" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "polish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Ponieważ nie zapłaciłeś " + bill.billName + " rachunek, Twoja karta kredytowa została automatycznie obciążona. Jeśli nie chcesz, aby tak się stało, opłać swoje rachunki we właściwym czasie. Otrzymano płatność:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "russian")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Поскольку вы не заплатили " + bill.billName + " счет, ваша кредитная карта была автоматически снята. Если вы не хотите, чтобы это произошло, пожалуйста, оплачивайте свои счета в нужное время. Платеж получен:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "turkish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Ödeme yapmadığınız için " + bill.billName + " tutarında kredi kartınızdan otomatik olarak ödeme alındı. Bunun olmasını istemiyorsanız, lütfen faturalarınızı doğru zamanda ödeyin. Ödeme alındı:" + bill.billPrice);
                            }
                        }
                        else if (PlayerPrefs.GetFloat("money") >= bill.billPrice)
                        {
                            // Wallet is the last source, reached only when both bank and card fall
                            // short of the price.
                            PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - bill.billPrice);
                            afterDeletedBills.Add(bill);
                            if (PlayerPrefs.GetString("language") == "english")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Since you did not pay your " + bill.billName + " bill, your wallet was automatically charged. If you do not want this to happen, please pay your bills at the right time. Payment received:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "chinese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "由于您没有付款 " + bill.billName + " 账单，您的钱包会自动被扣款。 如果您不希望这种情况发生，请在正确的时间支付帐单。 已收到付款：" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "french")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Puisque vous n'avez pas payé votre " + bill.billName + " facture, votre portefeuille a été automatiquement débité. Si vous ne souhaitez pas que cela se produise, veuillez payer vos factures au bon moment. Paiement reçu:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "german")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Da hast du deine nicht bezahlt " + bill.billName + " Rechnung wurde Ihre Brieftasche automatisch belastet. Wenn Sie dies nicht möchten, bezahlen Sie Ihre Rechnungen bitte zum richtigen Zeitpunkt. Zahlung erhalten:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "spanish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Como no pagaste tu " + bill.billName + " factura, su billetera se cargó automáticamente. Si no desea que esto suceda, pague sus facturas en el momento adecuado. Pago recibido:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "portuguese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Desde que você não pagou sua " + bill.billName + " fatura, sua carteira foi cobrada automaticamente. Se você não quiser que isso aconteça, pague suas contas no momento certo. Pagamento recebido:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "japanese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "あなたが支払わなかったので " + bill.billName + " 請求書、あなたの財布は自動的に請求されました。 これを望まない場合は、適切なタイミングで支払いを行ってください。 お支払い頂いた：" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "polish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Ponieważ nie zapłaciłeś " + bill.billName + " rachunek, Twój portfel został automatycznie obciążony. Jeśli nie chcesz, aby tak się stało, opłać swoje rachunki we właściwym czasie. Otrzymano płatność:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "russian")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Поскольку вы не заплатили " + bill.billName + " счет, ваш кошелек был автоматически списан. Если вы не хотите, чтобы это произошло, пожалуйста, оплачивайте свои счета в нужное время. Платеж получен:" + bill.billPrice);
                            }
                            else if (PlayerPrefs.GetString("language") == "turkish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Ödeme yapmadığınız için " + bill.billName + " fatura, cüzdanınızdan otomatik olarak ödeme alındı. Bunun olmasını istemiyorsanız, lütfen faturalarınızı doğru zamanda ödeyin. Ödeme alındı:" + bill.billPrice);
                            }
                        }
                        else
                        {
                            // No source covers this penalty, so it is retired and replaced by a
                            // larger one.
                            afterDeletedBills.Add(bill);
                            // Doubles the unpaid penalty, e.g. 80 becomes 160, due in 5 steps,
                            // through the deferred overload. The name is just the marker, not the
                            // marker plus the old name. Because the new bill waits in
                            // afterSavedBills, this loop does not age it. Its name still starts
                            // with "#", so it goes down the auto-charge path when due.
                            GenerateBill("#Penalty#", bill.billPrice * 2, 5, true);

                            // A mail explains the penalty and a phone alert follows. Both use the
                            // same language match, so an unmatched language produces neither.
                            if (PlayerPrefs.GetString("language") == "english")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "You have not paid your " + bill.billName + " bill before the due date. We sent you a penalty bill.");
                            }
                            else if (PlayerPrefs.GetString("language") == "chinese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "您尚未付款 " + bill.billName + " 在到期日之前结帐。 我们向您发送了罚款单。");
                            }
                            else if (PlayerPrefs.GetString("language") == "french")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Vous n'avez pas payé votre " + bill.billName + " facture avant la date d'échéance. Nous vous avons envoyé une facture de pénalité.");
                            }
                            else if (PlayerPrefs.GetString("language") == "german")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Sie haben Ihre nicht bezahlt " + bill.billName + " Rechnung vor dem Fälligkeitsdatum. Wir haben Ihnen eine Strafrechnung geschickt.");
                            }
                            else if (PlayerPrefs.GetString("language") == "spanish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "No has pagado tu " + bill.billName + " factura antes de la fecha de vencimiento. Le enviamos una factura de penalización.");
                            }
                            else if (PlayerPrefs.GetString("language") == "portuguese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Você não pagou seu " + bill.billName + " fatura antes da data de vencimento. Enviamos uma fatura para você.");
                            }
                            else if (PlayerPrefs.GetString("language") == "japanese")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "あなたはあなたを支払っていません " + bill.billName + " 期日の前に請求します。 ペナルティ法案を送りました。");
                            }
                            else if (PlayerPrefs.GetString("language") == "polish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Nie zapłaciłeś " + bill.billName + " rachunek przed terminem płatności. Wysłaliśmy ci rachunek karny.");
                            }
                            else if (PlayerPrefs.GetString("language") == "russian")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Вы не заплатили " + bill.billName + " счет до срока оплаты. Мы отправили вам штраф.");
                            }
                            else if (PlayerPrefs.GetString("language") == "turkish")
                            {
                                MailManager.Instance.GenerateMail("Bill Corp.", "Ödeme yapmadınız " + bill.billName + " ödeme tarihinden önce fatura. Size bir ceza faturası gönderdik.");
                            }

                            // The phone alert is separate from the mail, so the player is told
                            // about the new penalty on both channels.
                            if (PlayerPrefs.GetString("language") == "english")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "You have a new bill that you have to pay.");
                            }
                            else if (PlayerPrefs.GetString("language") == "chinese")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "您有一张新账单需要支付。");
                            }
                            else if (PlayerPrefs.GetString("language") == "french")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Vous avez une nouvelle facture à payer.");
                            }
                            else if (PlayerPrefs.GetString("language") == "german")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Sie haben eine neue Rechnung, die Sie bezahlen müssen.");
                            }
                            else if (PlayerPrefs.GetString("language") == "spanish")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Tiene una nueva factura que debe pagar.");
                            }
                            else if (PlayerPrefs.GetString("language") == "portuguese")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Você tem uma nova conta que precisa pagar.");
                            }
                            else if (PlayerPrefs.GetString("language") == "japanese")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "支払う必要のある新しい請求書があります。");
                            }
                            else if (PlayerPrefs.GetString("language") == "polish")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Masz nowy rachunek, który musisz zapłacić.");
                            }
                            else if (PlayerPrefs.GetString("language") == "russian")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "У вас есть новый счет, который вы должны оплатить.");
                            }
                            else if (PlayerPrefs.GetString("language") == "turkish")
                            {
                                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Ödemeniz gereken yeni bir faturanız var.");
                            }
                        }
                    }
                    else
                    {
                        // An ordinary overdue bill is retired and replaced whatever the player's
                        // balances are.
                        afterDeletedBills.Add(bill);
                        // The penalty name is the marker followed by the original name, e.g.
                        // "#Penalty#Bank Loan", which sends it down the auto-charge path when it
                        // falls due. The price is doubled, so 120 becomes 240, and the bill is due
                        // in 5 steps.
                        GenerateBill("#Penalty#" + bill.billName, bill.billPrice * 2, 5, true);
                        if (PlayerPrefs.GetString("language") == "english")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "You have not paid your " + bill.billName + " bill before the due date. We sent you a penalty bill.");
                        }
                        else if (PlayerPrefs.GetString("language") == "chinese")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "您尚未付款 " + bill.billName + " 在到期日之前结帐。 我们向您发送了罚款单。");
                        }
                        else if (PlayerPrefs.GetString("language") == "french")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "Vous n'avez pas payé votre " + bill.billName + " facture avant la date d'échéance. Nous vous avons envoyé une facture de pénalité.");
                        }
                        else if (PlayerPrefs.GetString("language") == "german")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "Sie haben Ihre nicht bezahlt " + bill.billName + " Rechnung vor dem Fälligkeitsdatum. Wir haben Ihnen eine Strafrechnung geschickt.");
                        }
                        else if (PlayerPrefs.GetString("language") == "spanish")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "No has pagado tu " + bill.billName + " factura antes de la fecha de vencimiento. Le enviamos una factura de penalización.");
                        }
                        else if (PlayerPrefs.GetString("language") == "portuguese")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "Você não pagou seu " + bill.billName + " fatura antes da data de vencimento. Enviamos uma fatura para você.");
                        }
                        else if (PlayerPrefs.GetString("language") == "japanese")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "あなたはあなたを支払っていません " + bill.billName + " 期日の前に請求します。 ペナルティ法案を送りました。");
                        }
                        else if (PlayerPrefs.GetString("language") == "polish")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "Nie zapłaciłeś " + bill.billName + " rachunek przed terminem płatności. Wysłaliśmy ci rachunek karny.");
                        }
                        else if (PlayerPrefs.GetString("language") == "russian")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "Вы не заплатили " + bill.billName + " счет до срока оплаты. Мы отправили вам штраф.");
                        }
                        else if (PlayerPrefs.GetString("language") == "turkish")
                        {
                            MailManager.Instance.GenerateMail("Bill Corp.", "Ödeme yapmadınız " + bill.billName + " ödeme tarihinden önce fatura. Size bir ceza faturası gönderdik.");
                        }

                        // Same phone alert as the auto-charge failure path; it announces the
                        // penalty just queued.
                        if (PlayerPrefs.GetString("language") == "english")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "You have a new bill that you have to pay.");
                        }
                        else if (PlayerPrefs.GetString("language") == "chinese")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "您有一张新账单需要支付。");
                        }
                        else if (PlayerPrefs.GetString("language") == "french")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Vous avez une nouvelle facture à payer.");
                        }
                        else if (PlayerPrefs.GetString("language") == "german")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Sie haben eine neue Rechnung, die Sie bezahlen müssen.");
                        }
                        else if (PlayerPrefs.GetString("language") == "spanish")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Tiene una nueva factura que debe pagar.");
                        }
                        else if (PlayerPrefs.GetString("language") == "portuguese")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Você tem uma nova conta que precisa pagar.");
                        }
                        else if (PlayerPrefs.GetString("language") == "japanese")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "支払う必要のある新しい請求書があります。");
                        }
                        else if (PlayerPrefs.GetString("language") == "polish")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Masz nowy rachunek, który musisz zapłacić.");
                        }
                        else if (PlayerPrefs.GetString("language") == "russian")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "У вас есть новый счет, который вы должны оплатить.");
                        }
                        else if (PlayerPrefs.GetString("language") == "turkish")
                        {
                            PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Ödemeniz gereken yeni bir faturanız var.");
                        }
                    }
                }
                else
                {
                    // Not yet due: count down by one, e.g. 5 becomes 4, and let SetBill redraw the
                    // remaining days.
                    bill.dueDate -= 1;
                    bill.SetBill();
                }
            }
        }
    }
    /// <summary>
    /// Runs one billing step. It advances the electricity countdown and issues an electricity bill
    /// every third call. It issues a loan installment while loan days remain. Finally it applies
    /// the additions and deletions CheckCurrentBill queued, which is what makes penalty bills
    /// appear in bills and removes settled ones.
    /// </summary>
    public void CheckBillStatus()
    {
        // Counting down from 3, successive calls leave 2, 1 and then 0; at 0 a bill is issued and
        // the counter goes back to 3.
        electricBillCheck -= 1;
        if (electricBillCheck <= 0)
        {
            electricBillCheck = 3;

            // FindObjectsOfType returns only active objects by default, so inactive parts are not
            // charged.
            var allParts = FindObjectsOfType<Parts>();
            // Reset before summing, so the list and the total describe only this bill.
            payedParts.Clear();
            electiricbillValue = 0;

            if (allParts.Length >= 1)
            {
                foreach (Parts findPart in allParts)
                {
                    // Only parts flagged as built are charged.
                    if (findPart.builded == true)
                    {
                        // Chair, drink and food groups, and anything marked as furniture, add
                        // nothing; every other built part is charged.
                        if (findPart.item.itemGroup != "chair" && findPart.item.itemGroup != "drink" && findPart.item.itemGroup != "food" && findPart.item.itemGroup != "food" && findPart.item.isFurniture == false)
                        {
                            payedParts.Add(findPart);
                            // Each charged part adds seven times its itemValue; for example, parts
                            // worth 2 and 3 add 14 and 21, for a total of 35.
                            electiricbillValue += findPart.item.itemValue * 7;
                        }
                    }
                }
            }
            // The integer overload of Random.Range excludes its maximum, so 1 to 9 is added; in
            // the example, 35 plus 4 gives 39. Even with no charged parts, the bill is at least 1.
            electiricbillValue += Random.Range(1, 10);
            // Goes straight into bills with due date 3 through the direct overload, because no
            // enumeration of bills is running here.
            GenerateBill("Electricity bill", electiricbillValue, 3);
            // Phone alert for the electricity bill; an unmatched language sends nothing, but the
            // bill is still created.
            if (PlayerPrefs.GetString("language") == "english")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "You have a new bill that you have to pay.");
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "您有一张新账单需要支付。");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Vous avez une nouvelle facture à payer.");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Sie haben eine neue Rechnung, die Sie bezahlen müssen.");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Tiene una nueva factura que debe pagar.");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Você tem uma nova conta que precisa pagar.");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "支払う必要のある新しい請求書があります。");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Masz nowy rachunek, który musisz zapłacić.");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "У вас есть новый счет, который вы должны оплатить.");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Ödemeniz gereken yeni bir faturanız var.");
            }
        }
        // Saved on every call, not only when a bill is issued, so a reload resumes the countdown
        // at the same point.
        PlayerPrefs.SetInt("electricBillCheck", electricBillCheck);

        // loanday counts remaining installments. Each call while it is 1 or more issues one
        // installment and subtracts one, so a value of 3 yields three installments over three
        // calls. A missing key reads 0 and issues nothing.
        if (PlayerPrefs.GetInt("loanday") >= 1)
        {
            // The installment is due 0 and its name has no "#", so the next CheckCurrentBill turns
            // it into a double-price penalty unless it was paid and removed before then. The
            // stored int price is widened to float.
            GenerateBill("Bank Loan", PlayerPrefs.GetInt("loanprice"), 0);
            // Decremented right after the bill is made, so a reload between calls does not issue
            // the same installment twice.
            PlayerPrefs.SetInt("loanday", PlayerPrefs.GetInt("loanday") - 1);

            // Schedules the bank reminder by method name after 10 to 14 seconds, since the integer
            // Random.Range excludes 15. Renaming LoanMesage without changing this string stops the
            // reminder.
            Invoke("LoanMesage", Random.Range(10, 15));
            if (PlayerPrefs.GetString("language") == "english")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "You have a new bill that you have to pay.");
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "您有一张新账单需要支付。");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Vous avez une nouvelle facture à payer.");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Sie haben eine neue Rechnung, die Sie bezahlen müssen.");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Tiene una nueva factura que debe pagar.");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Você tem uma nova conta que precisa pagar.");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "支払う必要のある新しい請求書があります。");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Masz nowy rachunek, który musisz zapłacić.");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "У вас есть новый счет, который вы должны оплатить.");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Ödemeniz gereken yeni bir faturanız var.");
            }
        }

        // Moves queued penalty bills into bills now that no loop over bills is running; the next
        // CheckCurrentBill will age them.
        if (afterSavedBills.Count >= 1)
        {
            foreach (Bills saved in afterSavedBills)
            {
                bills.Add(saved);
            }
            afterSavedBills.Clear();
        }
        // Runs after the additions, so penalty bills are already in bills before the bills they
        // replace are destroyed.
        if (afterDeletedBills.Count >= 1)
        {
            foreach (Bills delete in afterDeletedBills)
            {
                // Whatever ForceDestory does to the bill's object, list entry and slot happens
                // here, not during CheckCurrentBill.
                delete.ForceDestory();
            }
            afterDeletedBills.Clear();
        }
    }
    /// <summary>
    /// Called by name through Invoke from CheckBillStatus; sends the bank's installment reminder in
    /// the saved language, or nothing if the language matches no branch.
    /// </summary>
    void LoanMesage()
    {
        if (PlayerPrefs.GetString("language") == "english")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "You must pay the installment of your loan today. Otherwise, a penalty bill will be created.");
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "您必须今天支付您的贷款分期付款。 否则，将创建罚款单。");
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "Vous devez payer l'acompte de votre prêt aujourd'hui. Sinon, une note de pénalité sera créée.");
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "Sie müssen die Rate Ihres Darlehens heute bezahlen. Andernfalls wird eine Strafrechnung erstellt.");
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "Debe pagar la cuota de su préstamo hoy. De lo contrario, se creará una factura de penalización.");
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "Você deve pagar a parcela do seu empréstimo hoje. Caso contrário, uma cobrança de multa será criada.");
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "あなたは今日あなたのローンの分割払いを払わなければなりません。 それ以外の場合は、ペナルティ法案が作成されます。");
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "Już dziś musisz spłacić ratę kredytu. W przeciwnym razie zostanie utworzony rachunek karny.");
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "Вы должны оплатить взнос вашего кредита сегодня. В противном случае будет создан штрафной счет.");
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            PhoneManager.Instance.GeneratePhoneMessage("Cd Bank", "Kredinizin taksitini bugün ödemelisiniz. Aksi takdirde, bir ceza faturası oluşturulacaktır.");
        }
    }
}
