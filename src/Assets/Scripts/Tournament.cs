/*
 * One tournament listing, with a random owner, entry fee, prize and required rank, plus labels and
 * a marker for the listing that was joined. GenerateNewTournament rolls these values on Start and
 * whenever the page rerolls every listing. JoinTournamentButton checks the page's completed flag,
 * the saved rank and the card balance. If all pass, it takes the fee, moves the joined marker to
 * this listing, hands a generated IP string and the prize to TournamentPage, and mails that IP in
 * the saved language. Each refusal shows a warning instead, and a click sound plays in every case.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
public class Tournament : MonoBehaviour
{
    /// <summary>
    /// Picked at random from the page's owner name list each time the listing is rolled.
    /// </summary>
    public string tournamentOwner;
    /// <summary>
    /// Not rolled; set in the inspector and only copied to its label.
    /// </summary>
    public string tournamentGameName;
    /// <summary>
    /// Entry fee taken from the card balance, rolled from 100 to 699.
    /// </summary>
    public int tournamentJoinPrice;
    /// <summary>
    /// Prize handed to TournamentPage on joining; it is built from the fee and the rank in
    /// GenerateNewTournament.
    /// </summary>
    public int tournamentEarnedPrice;
    /// <summary>
    /// Minimum saved rank needed to join: 0 to 2 for low listings, 0 to 9 for the others.
    /// </summary>
    public int requiredRank;
    public Text tournamentOwnerTxt;
    public Text tournamentGameNameTxt;
    public Text tournamentJoinPriceTxt;
    public Text tournamentEarnedPriceTxt;
    public Text reuqiredRankTxt;
    /// <summary>
    /// Marks the joined listing. It is hidden on every roll, and on every listing when any listing
    /// is joined.
    /// </summary>
    public GameObject activeObj;

    /// <summary>
    /// Narrows the rank roll so low-ranked players can join this listing.
    /// </summary>
    public bool lowTournament;
    void Start()
    {
        GenerateNewTournament();
    }

    /// <summary>
    /// One call handles the whole join or refusal for this listing.
    /// </summary>
    public void JoinTournamentButton()
    {
        // The checks run in order: page not completed, then rank, then balance. The first failure
        // decides which warning shows.
        if(TournamentPage.Instance.completed==false)
        {
            // Rank is saved as a float and compared with the integer requirement, so equal values
            // pass.
            if (PlayerPrefs.GetFloat("csrank") >= requiredRank)
            {
                if (PlayerPrefs.GetFloat("cardmoney") >= tournamentJoinPrice)
                {

                    // The fee is taken first, so the mail and marker follow only a paid join.
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - tournamentJoinPrice);

                    // Markers on all listings, this one included, are cleared here and only this
                    // one's is set at the end, so only one listing shows as joined.
                    foreach (Tournament _tournament in TournamentPage.Instance.tournaments)
                    {
                        _tournament.activeObj.SetActive(false);
                    }
                    // Random.Range with ints excludes the upper bound, so the parts fall in 100 to
                    // 299, 100 to 299 and 10 to 98, and the port in 1000 to 9998.
                    string ip = Random.Range(100, 300).ToString() + "."
                            + Random.Range(100, 300).ToString() + "."
                            + Random.Range(10, 99).ToString() + ":"
                            + Random.Range(1000, 9999).ToString();

                    // A later join on any listing overwrites this IP and prize, so only the latest
                    // join is kept.
                    TournamentPage.Instance.SetTournamentIP(ip,tournamentEarnedPrice);


                    // The mail reads the IP back from the page, where it was just stored. An
                    // unlisted language sends no mail, but the fee has already been taken.
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "Thank you very much for participating in the tournament we organized. If you win the tournament, we will make the payment directly to your credit card. IP address:" + TournamentPage.Instance.currentTournamentIP);
                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "非常感谢您参加我们组织的比赛。 如果您赢得比赛，我们将直接通过您的信用卡付款。 IP地址：" + TournamentPage.Instance.currentTournamentIP);
                    }
                    else if (PlayerPrefs.GetString("language") == "french")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "Merci beaucoup d'avoir participé au tournoi que nous avons organisé. Si vous gagnez le tournoi, nous effectuerons le paiement directement sur votre carte de crédit. Adresse IP:" + TournamentPage.Instance.currentTournamentIP);
                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "Vielen Dank für die Teilnahme an dem von uns organisierten Turnier. Wenn Sie das Turnier gewinnen, leisten wir die Zahlung direkt auf Ihre Kreditkarte. IP Adresse:" + TournamentPage.Instance.currentTournamentIP);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "Muchas gracias por participar en el torneo que organizamos. Si gana el torneo, haremos el pago directamente a su tarjeta de crédito. Dirección IP:" + TournamentPage.Instance.currentTournamentIP);

                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "Muito obrigado por participar do torneio que organizamos. Se você vencer o torneio, efetuaremos o pagamento diretamente no seu cartão de crédito. Endereço de IP:" + TournamentPage.Instance.currentTournamentIP);

                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "主催の大会にご参加いただき誠にありがとうございます。 トーナメントで優勝した場合、クレジットカードに直接支払います。 IPアドレス：" + TournamentPage.Instance.currentTournamentIP);

                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "Bardzo dziękujemy za udział w zorganizowanym przez nas turnieju. Jeśli wygrasz turniej, dokonamy płatności bezpośrednio na Twoją kartę kredytową. Adres IP:" + TournamentPage.Instance.currentTournamentIP);

                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "Большое спасибо за участие в организованном нами турнире. Если вы выиграете турнир, мы произведем оплату непосредственно на вашу кредитную карту. Айпи адрес:" + TournamentPage.Instance.currentTournamentIP);

                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        MailManager.Instance.GenerateMail(tournamentOwner, "Düzenlediğimiz turnuvaya katıldığınız için çok teşekkür ederiz. Turnuvayı kazanırsanız, ödemeyi doğrudan kredi kartınıza yaparız. IP adresi:" + TournamentPage.Instance.currentTournamentIP);

                    }


                    // Set after the loop above cleared every marker, so this listing alone shows
                    // as joined.
                    activeObj.SetActive(true);

                }
                else
                {
                    // With too low a balance nothing is taken, and only a warning shows, for 1.5
                    // seconds.
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        WarningTipManager.Instance.ShowWarning("Insufficient funds", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        WarningTipManager.Instance.ShowWarning("不充足的资金", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "french")
                    {
                        WarningTipManager.Instance.ShowWarning("Fonds insuffisants", 1.5f);

                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        WarningTipManager.Instance.ShowWarning("Unzureichende Mittel", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        WarningTipManager.Instance.ShowWarning("Fondos insuficientes", 1.5f);

                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        WarningTipManager.Instance.ShowWarning("Fundos insuficientes", 1.5f);

                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        WarningTipManager.Instance.ShowWarning("残高不足", 1.5f);

                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        WarningTipManager.Instance.ShowWarning("Niewystarczające środki", 1.5f);

                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        WarningTipManager.Instance.ShowWarning("Недостаточно средств", 1.5f);

                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        WarningTipManager.Instance.ShowWarning("Yetersiz bakiye", 1.5f);

                    }
                }

            }
            else
            {
                // When the rank is too low, the balance is never checked.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("Rank is insufficient", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("等级不足", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Le rang est insuffisant", 1.5f);

                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Der Rang ist unzureichend", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("El rango es insuficiente", 1.5f);

                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("A classificação é insuficiente", 1.5f);

                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("ランクが不十分です", 1.5f);

                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Ranga jest niewystarczająca", 1.5f);

                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Ранг недостаточно", 1.5f);

                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Sıralama yetersiz", 1.5f);

                }
            }

        }
        else
        {
            // While the page's completed flag is true, every listing refuses to join;
            // GenerateTournaments clears the flag.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You can't join more tournaments today", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("您今天不能参加更多比赛", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Vous ne pouvez pas rejoindre plus de tournois aujourd'hui", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie können heute nicht mehr an Turnieren teilnehmen", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No puedes unirte a más torneos hoy", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você não pode participar de mais torneios hoje", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("今日はこれ以上トーナメントに参加できません", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie możesz dzisiaj dołączyć do większej liczby turniejów", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Вы не можете присоединиться к большему количеству турниров сегодня", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Bugün daha fazla turnuvaya katılamazsınız", 1.5f);

            }
        }
        // Runs after every branch, so the click plays for joins and refusals alike.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    [Button("Generate")]
    public void GenerateNewTournament()
    {
        // Names come from the page reached through SleepManager, and that list must not be empty.
        tournamentOwner= SleepManager.Instance.tournamentPage.tournamentOwnersnames[UnityEngine.Random.Range(0, SleepManager.Instance.tournamentPage.tournamentOwnersnames.Length)];
        tournamentJoinPrice = UnityEngine.Random.Range(100, 700);
        // Example: a fee of 400 and a factor of 2.0 give 800; the cast drops any fraction.
        tournamentEarnedPrice = (int)(tournamentJoinPrice * UnityEngine.Random.Range(1.5f, 2.5f));

        if(lowTournament)
        {
            // The int range excludes 3, so a low listing needs rank 0, 1 or 2.
            requiredRank = UnityEngine.Random.Range(0, 3);
        }
        else
        {
            requiredRank = UnityEngine.Random.Range(0, 10);
        }

        // Each rank point adds 150, so rank 3 turns 800 into 1250. The largest possible prize is
        // 699*2.5 cast to 1747, plus 9*150, which is 3097.
        tournamentEarnedPrice += requiredRank * 150;
       

        // Labels are refreshed from the rolled values; the game name label repeats the inspector
        // value.
        tournamentOwnerTxt.text = tournamentOwner;
        tournamentGameNameTxt.text = tournamentGameName;
        tournamentJoinPriceTxt.text = tournamentJoinPrice.ToString();
        tournamentEarnedPriceTxt.text = tournamentEarnedPrice.ToString();
        reuqiredRankTxt.text = requiredRank.ToString();

        // A rerolled listing never shows as joined.
        activeObj.SetActive(false);
    }
}
