/*
 * Tracks the money side of the player's Blender stream. This covers an ad break started from a
 * button, a subscriber-based level that sets the platform's percentage cut, and a periodic payout
 * into the saved bank balance. Update drives it all each frame: it re-checks the level, recomputes
 * expected earnings, refreshes the Blender page texts, counts down a running ad and, when idle,
 * prices the next ad from live viewers and the slider. ShowAds only flips the ad state that Update
 * then counts down. Payment counts paymentDate down before paying, and LoadGame and SaveGame keep
 * the counters in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
using TMPro;

public class BlenderShowAds : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that ran Awake last, so other scripts can reach it without a
    /// reference.
    /// </summary>
    public static BlenderShowAds Instance;
    public Slider adSlider;
    public Button showAdsButton;
    /// <summary>
    /// True from ShowAds until Update's timer reaches zero. While it is true, expectedAdsRev is
    /// frozen because it is only recomputed in Update's idle branch.
    /// </summary>
    bool adsShowing;
    public Text expectedAdsRevenue;
    /// <summary>
    /// Price of the next or running ad as worked out in Update; when the ad ends, 50 to 100 percent
    /// of it is credited to adsRevenues.
    /// </summary>
    public float expectedAdsRev;
    public Text countDown;
    public Text paymentDateTxt;
    public Ops ops;
    public StreamManager streamManager;
    /// <summary>
    /// Per-ad multiplier between 2 and 4, rolled in Start and again after each ad ends.
    /// </summary>
    public float adsValue;
    public BlenderPage blenderPage;
    /// <summary>
    /// Not saved or loaded here. Update's CheckBlenderLevelUp raises it from totalSubs, and one
    /// call can climb all the way, so after LoadGame the level is rebuilt within a frame.
    /// </summary>
    [BoxGroup("Stream Stats")]
    public int blenderLevel;
    [BoxGroup("Stream Stats")]
    public int totalFollowers;
    [BoxGroup("Stream Stats")]
    public int totalSubs;
    [BoxGroup("Stream Stats")]
    public int subsGoals;
    [BoxGroup("Stream Stats")]
    public float adsRevenues;
    [BoxGroup("Stream Stats")]
    public float expectedEarnings;
    /// <summary>
    /// The player's share after the cut, recomputed every frame in Update.
    /// </summary>
    [BoxGroup("Stream Stats")]
    public int blenderShare;
    /// <summary>
    /// Percentage the platform keeps: the level table value, minus 15 for partners.
    /// </summary>
    [BoxGroup("Stream Stats")]
    public bool isPartner;
    [BoxGroup("Stream Stats")]
    public int averageViewer;
    public Tax tax;
    /// <summary>
    /// True for 15 to 24 whole seconds after an ad starts, because Random.Range on ints excludes
    /// its upper bound of 25.
    /// </summary>
    public bool chatAdsReaction;

    void Awake()
    {

        Instance = this;
    }
    void Start()
    {
        adsValue = UnityEngine.Random.Range(2f, 4f);
    }

    /// <summary>
    /// Invoke target from ShowAds; it is called by name, so its spelling must match the string
    /// there.
    /// </summary>
    void closechatreaction()
    {
        chatAdsReaction = false;
    }

    /// <summary>
    /// Starts an ad only while the stream runs and no ad is under way. The timer sits at 80 only
    /// between ads, because it counts down only while adsShowing and is reset to 80 when an ad
    /// ends. The button and slider stay locked until that reset.
    /// </summary>
    public void ShowAds()
    {
        if (ops.streamisStart)
        {
            if (timer >= 80)
            {
                showAdsButton.interactable = false;
                adsShowing = true;
                adSlider.interactable = false;
                chatAdsReaction = true;
                Invoke("closechatreaction", UnityEngine.Random.Range(15, 25));
            }
        }
        else
        {
            // No warning is shown when the saved language matches none of these names, including
            // when the key was never set.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Advertising is not available when the stream is closed", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信息流关闭时，广告不可用", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("La publicité n'est pas disponible lorsque le flux est fermé", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Werbung ist nicht verfügbar, wenn der Stream geschlossen ist", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("La publicidad no está disponible cuando la transmisión está cerrada", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("A publicidade não está disponível quando o stream está fechado", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("ストリームが閉じている場合、広告は利用できません" , 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Reklamy nie są dostępne, gdy strumień jest zamknięty", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Реклама недоступна, когда поток закрыт", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Yayın kapatıldığında reklam yapılamaz", 1.5f);
            }
        }
    }

    public void LoadGame()
    {
        // Only sets isPartner; nothing here clears it, so a true value set earlier stays.
        if (PlayerPrefs.GetString("blenderpartner") == "approved") isPartner = true;

        // Keys must match SaveGame exactly. Missing keys read as 0: a paymentDate of 0 becomes -1
        // on the next Payment call, which then resets it to 3 and runs the payout check.
        averageViewer = PlayerPrefs.GetInt("avereageviewer");
        totalFollowers = PlayerPrefs.GetInt("totalfollowers");
        totalSubs = PlayerPrefs.GetInt("totalsubs");
        adsRevenues = PlayerPrefs.GetFloat("adsrevenue");
        paymentDate = PlayerPrefs.GetInt("paymentdate");

        // Fills blenderShare and subsGoals for the current level before the first Update.
        CheckBlenderLevel();
    }

    /// <summary>
    /// Writes the same keys LoadGame reads; isPartner and blenderLevel are not written.
    /// </summary>
    public void SaveGame()
    {
        PlayerPrefs.SetInt("avereageviewer", averageViewer);
        PlayerPrefs.SetInt("totalfollowers", totalFollowers);
        PlayerPrefs.SetInt("totalsubs", totalSubs);
        PlayerPrefs.SetFloat("adsrevenue", adsRevenues);
        PlayerPrefs.SetInt("paymentdate", paymentDate);
    }

    /// <summary>
    /// Maps the level to the platform's cut and the next subscriber goal; levels 16 and above share
    /// the last row. For example, level 3 gives a share of 55, or 40 for a partner.
    /// </summary>
    public void CheckBlenderLevel()
    {
        if (blenderLevel == 0)
        {
            blenderShare = 70;
            subsGoals = 5;
        }

        if (blenderLevel == 1)
        {
            blenderShare = 65;
            subsGoals = 10;
        }

        if (blenderLevel == 2)
        {
            blenderShare = 60;
            subsGoals = 20;
        }

        if (blenderLevel == 3)
        {
            blenderShare = 55;
            subsGoals = 40;
        }

        if (blenderLevel == 4)
        {
            blenderShare = 50;
            subsGoals = 75;
        }

        if (blenderLevel == 5)
        {
            blenderShare = 50;
            subsGoals = 100;
        }

        if (blenderLevel == 6)
        {
            blenderShare = 47;
            subsGoals = 150;
        }

        if (blenderLevel == 7)
        {
            blenderShare = 45;
            subsGoals = 200;
        }

        if (blenderLevel == 8)
        {
            blenderShare = 43;
            subsGoals = 350;
        }

        if (blenderLevel == 9)
        {
            blenderShare = 40;
            subsGoals = 400;
        }

        if (blenderLevel == 10)
        {
            blenderShare = 40;
            subsGoals = 600;
        }

        if (blenderLevel == 11)
        {
            blenderShare = 37;
            subsGoals = 800;
        }

        if (blenderLevel == 12)
        {
            blenderShare = 35;
            subsGoals = 1000;
        }

        if (blenderLevel == 13)
        {
            blenderShare = 30;
            subsGoals = 2000;
        }

        if (blenderLevel == 14)
        {
            blenderShare = 25;
            subsGoals = 3000;
        }

        if (blenderLevel == 15)
        {
            blenderShare = 23;
            subsGoals = 5000;
        }

        if (blenderLevel >= 16)
        {
            blenderShare = 20;
            subsGoals = 10000;
        }

        // Applied after the table value is assigned, so calling this every frame never subtracts
        // twice.
        if (isPartner)
        {
            blenderShare = blenderShare - 15;
        }
    }

    /// <summary>
    /// The ifs run in sequence, so one call can climb several levels. With totalSubs 25 at level 0,
    /// it passes 5, 10 and 20 and stops at level 3 because 25 &lt; 40. Level 16 can advance to 17,
    /// where no block matches, and CheckBlenderLevel's 16-and-above row still applies.
    /// </summary>
    public void CheckBlenderLevelUp()
    {
        if (blenderLevel == 0)
        {
            subsGoals = 5;

            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 1)
        {
            subsGoals = 10;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 2)
        {
            subsGoals = 20;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 3)
        {
            subsGoals = 40;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 4)
        {
            subsGoals = 75;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 5)
        {
            subsGoals = 100;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 6)
        {
            subsGoals = 150;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 7)
        {
            subsGoals = 200;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 8)
        {
            subsGoals = 350;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 9)
        {
            subsGoals = 400;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 10)
        {
            subsGoals = 600;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 11)
        {
            subsGoals = 800;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 12)
        {
            subsGoals = 1000;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 13)
        {
            subsGoals = 2000;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 14)
        {
            subsGoals = 3000;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 15)
        {
            subsGoals = 5000;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        if (blenderLevel == 16)
        {
            subsGoals = 10000;
            if (totalSubs >= subsGoals)
            {
                blenderLevel++;
            }
        }

        // Recomputes share and goal for the level just reached.
        CheckBlenderLevel();
    }
    /// <summary>
    /// Ad countdown in seconds; 80 means idle, which ShowAds checks before starting an ad.
    /// </summary>
    public float timer = 80;
    /// <summary>
    /// Payment calls left before a payout; it is shown in the label below and saved.
    /// </summary>
    public int paymentDate = 3;

    void Update()
    {
        // Runs every frame, so CheckBlenderLevel is reapplied each frame as well.
        CheckBlenderLevelUp();

        // Earnings are ad revenue plus 5 per subscriber, minus the share percent. Example:
        // adsRevenues 20, totalSubs 4 and share 70 give 40 - 28 = 12.
        expectedEarnings = adsRevenues + (totalSubs * 5);

        expectedEarnings = expectedEarnings - ((expectedEarnings * blenderShare) * 0.01f);

        blenderPage.totalFollowersTxt.text = totalFollowers.ToString("F0");
        blenderPage.totalSubsTxt.text = totalSubs.ToString("F0");
        blenderPage.adsRevenuesTxt.text = adsRevenues.ToString("F1") + "$";
        blenderPage.blenderShareTxt.text = "%" + blenderShare.ToString("F0");
        blenderPage.expectedEarningsTxt.text = expectedEarnings.ToString("F1") + "$";
        blenderPage.subsGoalTxt.text = subsGoals.ToString("F0") + "+";
        blenderPage.averiageViewer.text = averageViewer.ToString();

        if (adsShowing)
        {
            // Counts down in frame time; the countdown label is visible only while an ad runs.
            timer = timer - Time.deltaTime;

            countDown.gameObject.SetActive(true);

            if (timer <= 0)
            {
                // Resetting to 80 lets ShowAds accept the next ad. The frozen price is then
                // credited, scaled by a random 0.5 to 1.
                timer = 80;
                adsShowing = false;
                showAdsButton.interactable = true;
                adSlider.interactable = true;

                adsRevenues = adsRevenues + (expectedAdsRev * UnityEngine.Random.Range(0.5f, 1));

                // A fresh multiplier makes the next ad's price differ.
                adsValue = UnityEngine.Random.Range(2f, 4f);
            }
            countDown.text = timer.ToString("F0");
        }
        else
        {
            countDown.gameObject.SetActive(false);

            // Priced only when idle. Example: 100 live viewers, adsValue 3 and slider at 10 give
            // 100 × 3 × 0.5 × 0.007 = 1.05.
            expectedAdsRev = streamManager.liveViewerCount * adsValue * (adSlider.value * 0.05f) * 0.007f;
        }

        expectedAdsRevenue.text = expectedAdsRev.ToString("F1") + "$";

        // The label is rewritten every frame; with no matching language it keeps its last text.
        if (paymentDate == 1)
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                paymentDateTxt.text = "Payments will be sent tomorrow morning";
            }
            if (PlayerPrefs.GetString("language") == "chinese")
            {
                paymentDateTxt.text = "付款将于明天早上发送";
            }
            if (PlayerPrefs.GetString("language") == "french")
            {
                paymentDateTxt.text = "Les paiements seront envoyés demain matin";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                paymentDateTxt.text = "Zahlungen werden morgen früh gesendet";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                paymentDateTxt.text = "Los pagos se enviarán mañana por la mañana.";
            }


            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                paymentDateTxt.text = "Os pagamentos serão enviados amanhã de manhã";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                paymentDateTxt.text = "支払いは明日の朝に送られます"; 
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                paymentDateTxt.text = "Płatności zostaną wysłane jutro rano";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                paymentDateTxt.text = "Платежи будут отправлены завтра утром";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                paymentDateTxt.text = "Ödemeler yarın sabah gönderilecek";
            }
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                paymentDateTxt.text = "Payment will be made in " + paymentDate + " days";
            }
            if (PlayerPrefs.GetString("language") == "chinese")
            {
                paymentDateTxt.text = "付款将在 " + paymentDate + " 天";
            }
            if (PlayerPrefs.GetString("language") == "french")
            {
                paymentDateTxt.text = "Le paiement sera effectué en " + paymentDate + " journées";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                paymentDateTxt.text = "Die Zahlung erfolgt in " + paymentDate + " Tage";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                paymentDateTxt.text = "El pago se realizará en " + paymentDate + " dias";
            }


            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                paymentDateTxt.text = "O pagamento será feito em " + paymentDate + " dias";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                paymentDateTxt.text = "お支払いは "+ paymentDate+" 日々";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                paymentDateTxt.text = "Płatność zostanie dokonana w " + paymentDate + " dni";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                paymentDateTxt.text = "Оплата будет произведена в " + paymentDate + " дней  ";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                paymentDateTxt.text = "Ödeme yapılacak " + paymentDate + " gün";
            }
        }
    }

    /// <summary>
    /// Each call checks the partnership appeal, then counts paymentDate down. On reaching zero it
    /// resets to 3 and pays only if expectedEarnings is at least 10; otherwise ad revenue carries
    /// over to the next cycle.
    /// </summary>
    public void Payment()
    {
        blenderPage.CheckPartnershipAppeal();

        paymentDate = paymentDate - 1;

        if (paymentDate <= 0)
        {
            paymentDate = 3;

            if (expectedEarnings >= 10)
            {
                // Adds to the saved bank balance directly and reports the same amount to tax.
                // adsRevenues is cleared but totalSubs is not, so the subscriber part is paid
                // again next cycle.
                PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") + expectedEarnings);
                tax.AddTaxValue(expectedEarnings);
                adsRevenues = 0;
                // The mail goes out only for a recognised language; the money is moved either way.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "Blender has issued a payment order to your bank account. Please check your bank account. Amount paid:" + expectedEarnings + "$");
                }
                if (PlayerPrefs.GetString("language") == "chinese")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender-已向您的银行帐户发出付款订单。 请检查您的银行帐户。 支付的金额：" + expectedEarnings + "$");
                }
                if (PlayerPrefs.GetString("language") == "french")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender- a émis un ordre de paiement sur votre compte bancaire. Veuillez vérifier votre compte bancaire. Le montant payé:" + expectedEarnings + "$");
                }

                if (PlayerPrefs.GetString("language") == "german")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender- hat einen Zahlungsauftrag auf Ihr Bankkonto ausgestellt. Bitte überprüfen Sie Ihr Bankkonto. Gezahlter Betrag:" + expectedEarnings + "$");
                }

                if (PlayerPrefs.GetString("language") == "spanish")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender- ha emitido una orden de pago a su cuenta bancaria. Por favor revise su cuenta bancaria. Cantidad pagada:" + expectedEarnings + "$");
                }

                if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender- emitiu uma ordem de pagamento para sua conta bancária. Por favor, verifique sua conta bancária. Quantia paga:" + expectedEarnings + "$");
                }

                if (PlayerPrefs.GetString("language") == "japanese")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender-が銀行口座に支払い注文を発行しました。 銀行口座をご確認ください。 払込金額：" + expectedEarnings + "$");
                }

                if (PlayerPrefs.GetString("language") == "polish")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender- wysłał polecenie zapłaty na Twoje konto bankowe. Sprawdź swoje konto bankowe. Opłata zapłacona:" + expectedEarnings + "$");
                }

                if (PlayerPrefs.GetString("language") == "russian")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender- выпустил платежное поручение на ваш банковский счет. Пожалуйста, проверьте ваш банковский счет. Оплаченная сумма:" + expectedEarnings + "$");
                }

                if (PlayerPrefs.GetString("language") == "turkish")
                {
                    MailManager.Instance.GenerateMail("Blender Payment", "-Blender- banka hesabınıza bir ödeme talimatı verdi. Lütfen banka hesabınızı kontrol edin. Ödenen miktar:" + expectedEarnings + "$");
                }
            }
        }
    }
}
