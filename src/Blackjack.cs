/*
 * Runs one blackjack round at a time against a dealer, keeping the balance in the PlayerPrefs key
 * "cardmoney" and charging 10 points of PlayerStats.gamblingMotivation per round. OnEnable shows
 * the bet panel through ReloadGame, and StartBet or RepeatBet debits the stake and starts
 * SetFirstCards, which deals two cards to each side with the dealer's second card held back.
 * HitButton and StandButton drive the player's turn, StandNum reveals the hole card and draws the
 * dealer up to 17, and EndGame credits any payout. The totals, ace flags and card slots' active
 * states are shared by all of these, and Update mirrors them onto the UI every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;

public class Blackjack : MonoBehaviour
{
    /// <summary>
    /// Seven fixed dealer slots. A slot's active state marks it as dealt, and StandNum draws into
    /// slots 3 to 7 only while that slot is still inactive. dealerCard2 is the hole card:
    /// SetFirstCards deals it, but its value is not counted until it is revealed.
    /// </summary>
    public BlackjackCard dealerCard1;
    public BlackjackCard dealerCard2;
    public BlackjackCard dealerCard3;
    public BlackjackCard dealerCard4;
    public BlackjackCard dealerCard5;
    public BlackjackCard dealerCard6;
    public BlackjackCard dealerCard7;
    /// <summary>
    /// Seven player slots. HitButton finds the next free slot from which slots are active, so every
    /// slot must be hidden between rounds, as ReloadGame, BackBet and RepeatBet do.
    /// </summary>
    public BlackjackCard playerCard1;
    public BlackjackCard playerCard2;
    public BlackjackCard playerCard3;
    public BlackjackCard playerCard4;
    public BlackjackCard playerCard5;
    public BlackjackCard playerCard6;
    public BlackjackCard playerCard7;
    public Text dealerPointTxt;
    public Text playerPointTxt;
    /// <summary>
    /// Pool that every card is drawn from with Random.Range over the whole array, so draws are
    /// independent and the same entry can come up twice in a round. The pool must not be empty,
    /// because Random.Range(0, 0) yields 0 and indexing with it throws.
    /// </summary>
    public PlayingCard[] playingCards;
    

    /// <summary>
    /// Running hand totals built from each card's cardValue as dealt, lowered by 10 when a total
    /// passes 21 while the hand's ace flag is set. dealerCount leaves out the hole card until it is
    /// revealed.
    /// </summary>
    public int dealerCount;
    public int playerCount;
    public bool stand;
    /// <summary>
    /// Handle to the running StandNum, so StandButton and the ace-restart paths can stop the old
    /// sequence before starting another.
    /// </summary>
    private Coroutine myStandRoutine;

    public Button standBtn;
    public Button hitButton;

    /// <summary>
    /// Set when an ace lands in that hand and cleared when 10 is taken off the total. It is a
    /// single bool, so it allows one 10-point reduction until another ace sets it again.
    /// </summary>
    public bool dealerStackHasA;
    public bool playerStackHasA;

    public GameObject endGamePanels;
    public GameObject setBetPanel;
    public GameObject gamePanel;
    /// <summary>
    /// Bet chooser whose maximum Update recomputes every frame as the balance capped at 2000.
    /// </summary>
    public Slider betSlider;    
    public Text betValue;
    public Text moneyTxt;
    public Text chipTxt;
    /// <summary>
    /// Shows playerStats.gamblingMotivation every frame, with a maximum chosen from gamblingLevel
    /// in OnEnable.
    /// </summary>
    public Slider gamblingMotivationSlider;
    public PlayerStats playerStats;


    /// <summary>
    /// Stake already debited from "cardmoney" for the current round. EndGame pays back bet on a
    /// push or twice bet on a win, and RepeatBet debits it again.
    /// </summary>
    public float bet;

    /// <summary>
    /// Runs on every enable, so each opening returns to the bet panel with a fresh default bet.
    /// </summary>
    private void OnEnable()
    {
        //set gambling motivation max level
        if (playerStats.gamblingLevel == 1)
        {
            // Levels 1 to 8 map to maximums from 100 up to 300, and any other level leaves the
            // previous maximum in place.
            gamblingMotivationSlider.maxValue = 100;
        }
        if (playerStats.gamblingLevel == 2)
        {
            gamblingMotivationSlider.maxValue = 120;
        }
        if (playerStats.gamblingLevel == 3)
        {
            gamblingMotivationSlider.maxValue = 130;
        }
        if (playerStats.gamblingLevel == 4)
        {
            gamblingMotivationSlider.maxValue = 150;
        }
        if (playerStats.gamblingLevel == 5)
        {
            gamblingMotivationSlider.maxValue = 170;
        }
        if (playerStats.gamblingLevel == 6)
        {
            gamblingMotivationSlider.maxValue = 200;
        }
        if (playerStats.gamblingLevel == 7)
        {
            gamblingMotivationSlider.maxValue = 250;
        }
        if (playerStats.gamblingLevel == 8)
        {
            gamblingMotivationSlider.maxValue = 300;
        }

        //set the slider
        if (PlayerPrefs.GetFloat("cardmoney") > 2000)
        {
            // Default bet is half the balance, but a flat 500 once the balance is above 2000. For
            // example, 800 gives 400, 2000 gives 1000 and 3000 gives 500.
            betSlider.value = 500;
        }
        else
        {

            betSlider.value = PlayerPrefs.GetFloat("cardmoney") * 0.5f;
        }

        // Clears leftover cards, totals and flags so no old hand shows on reopening.
        ReloadGame();
    }

    /// <summary>
    /// NaughtyAttributes exposes this as an inspector button. StartBet also calls it after 1
    /// second, and RepeatBet calls it at once.
    /// </summary>
    [Button("StartGame")]
    public void GameFirstStart()
    {   
        stand = false;
        // Dealing runs as a coroutine so the cards appear half a second apart.
        StartCoroutine(SetFirstCards());
    }
    /// <summary>
    /// Replays the round with the stored bet instead of the slider value. It makes the same
    /// motivation and balance checks as StartBet and deals at once, without the 1 second delay and
    /// without switching panels.
    /// </summary>
    [Button("Restart")]
    public void RepeatBet()
    {
        
        // Each round needs at least 10 motivation, which is spent once the deal starts.
        if (playerStats.gamblingMotivation >= 10)
        {
            if (PlayerPrefs.GetFloat("cardmoney") >= bet)
            {
                // The stake is debited up front; EndGame only ever adds money back.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - (bet));
                dealerCard1.gameObject.SetActive(false);
                dealerCard2.gameObject.SetActive(false);
                dealerCard3.gameObject.SetActive(false);
                dealerCard4.gameObject.SetActive(false);
                dealerCard5.gameObject.SetActive(false);
                dealerCard6.gameObject.SetActive(false);
                dealerCard7.gameObject.SetActive(false);
                playerCard1.gameObject.SetActive(false);
                playerCard2.gameObject.SetActive(false);
                playerCard3.gameObject.SetActive(false);
                playerCard4.gameObject.SetActive(false);
                playerCard5.gameObject.SetActive(false);
                playerCard6.gameObject.SetActive(false);
                playerCard7.gameObject.SetActive(false);
                dealerStackHasA = false;
                playerStackHasA = false;
                dealerCount = 0;
                playerCount = 0;
                stand = false;
                endGamePanels.SetActive(false);
                // Slots and totals must be cleared before dealing because HitButton and StandNum
                // choose slots by their active state.
                GameFirstStart();
                playerStats.gamblingMotivation -= 10;
            }
            else
            {
                // The warning text is chosen from the "language" preference, and any value other
                // than these ten shows no warning.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2);
                }
            }
        }
        else
        {
            // Same ten-language choice, shown when motivation is below 10.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
            }
        }

        // The click plays whether or not the round started.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Returns to the bet panel with every slot hidden and the totals and ace flags cleared.
    /// </summary>
    void ReloadGame()
    {
        endGamePanels.SetActive(false);
        gamePanel.SetActive(false);
        setBetPanel.SetActive(true);
        dealerCard1.gameObject.SetActive(false);
        dealerCard2.gameObject.SetActive(false);
        dealerCard3.gameObject.SetActive(false);
        dealerCard4.gameObject.SetActive(false);
        dealerCard5.gameObject.SetActive(false);
        dealerCard6.gameObject.SetActive(false);
        dealerCard7.gameObject.SetActive(false);
        playerCard1.gameObject.SetActive(false);
        playerCard2.gameObject.SetActive(false);
        playerCard3.gameObject.SetActive(false);
        playerCard4.gameObject.SetActive(false);
        playerCard5.gameObject.SetActive(false);
        playerCard6.gameObject.SetActive(false);
        playerCard7.gameObject.SetActive(false);
        dealerStackHasA = false;
        playerStackHasA = false;
        dealerCount = 0;
        playerCount = 0;
        stand = false;
        endGamePanels.SetActive(false);
    }

    /// <summary>
    /// Performs the same reset as ReloadGame and adds the click sound. No money moves here.
    /// </summary>
    public void BackBet()
    {
        endGamePanels.SetActive(false);
        gamePanel.SetActive(false);
        setBetPanel.SetActive(true);
        dealerCard1.gameObject.SetActive(false);
        dealerCard2.gameObject.SetActive(false);
        dealerCard3.gameObject.SetActive(false);
        dealerCard4.gameObject.SetActive(false);
        dealerCard5.gameObject.SetActive(false);
        dealerCard6.gameObject.SetActive(false);
        dealerCard7.gameObject.SetActive(false);
        playerCard1.gameObject.SetActive(false);
        playerCard2.gameObject.SetActive(false);
        playerCard3.gameObject.SetActive(false);
        playerCard4.gameObject.SetActive(false);
        playerCard5.gameObject.SetActive(false);
        playerCard6.gameObject.SetActive(false);
        playerCard7.gameObject.SetActive(false);
        dealerStackHasA = false;
        playerStackHasA = false;
        dealerCount = 0;
        playerCount = 0;
        stand = false;
        endGamePanels.SetActive(false);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Checks, in order, motivation of at least 10, a slider value of at least 1, and a balance
    /// that covers the slider value. If only the last check fails, no warning appears; only the
    /// click sound plays.
    /// </summary>
    public void StartBet()
    {
        if (playerStats.gamblingMotivation >= 10)
        {
            if (betSlider.value >= 1)
            {
                if (PlayerPrefs.GetFloat("cardmoney") >= betSlider.value)
                {
                    // The slider value is copied into bet before the debit, so EndGame and
                    // RepeatBet work from this amount even if the slider moves later.
                    bet = betSlider.value;
                    gamePanel.SetActive(true);

                    setBetPanel.SetActive(false);
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - (betSlider.value));
                    // GameFirstStart is called by name through Invoke after 1 second, so the
                    // string must match the method name. The game panel is shown empty during the
                    // wait.
                    Invoke("GameFirstStart", 1);
                    playerStats.gamblingMotivation -= 10;

                }
            }
            else
            {
                // Shown when the slider is below 1, which always happens when the balance is under
                // 1. Update then caps the maximum at the balance, so a balance of 0.6 limits the
                // value to 0.6 or less.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("Minimum bet is $1", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    WarningTipManager.Instance.ShowWarning("最低下注为$ 1", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    WarningTipManager.Instance.ShowWarning("La mise minimum est de 1$", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    WarningTipManager.Instance.ShowWarning("Der Mindesteinsatz beträgt 1$", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    WarningTipManager.Instance.ShowWarning("La apuesta mínima es $1", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    WarningTipManager.Instance.ShowWarning("A aposta mínima é $1", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    WarningTipManager.Instance.ShowWarning("最低ベット額は$1です", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    WarningTipManager.Instance.ShowWarning("Minimalny zakład to 1$", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    WarningTipManager.Instance.ShowWarning("Минимальная ставка 1 доллар.", 1.5f);
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Minimum bahis 1$ 'dır", 1.5f);
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You don't want to do this anymore today", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("你今天不想再这样做了", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Tu ne veux plus faire ça aujourd'hui", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie wollen das heute nicht mehr tun", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("Ya no quieres hacer esto hoy", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você não quer mais fazer isso hoje", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("今日はもうこれをやりたくない", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie chcesz już tego robić dzisiaj", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Ты больше не хочешь этого делать сегодня", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Bugün daha fazla bunu yapmak istemiyorsun", 1.5f);
            }
        }
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Deals in the order dealer, player, dealer, player, with half-second pauses between cards.
    /// </summary>
    IEnumerator SetFirstCards()
    {
        // Totals are reset here as well, so every entry path starts from zero.
        dealerCount = playerCount = 0; 

        // Picks uniformly from the whole pool.
        dealerCard1.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
        if (dealerCard1.myCard.isA)
        {
            dealerStackHasA = true;
        }
        dealerCount += dealerCard1.cardValue;
        yield return new WaitForSeconds(0.5f);
        playerCard1.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
        if (playerCard1.myCard.isA)
        {
            playerStackHasA = true;
        }
        playerCount += playerCard1.cardValue;
        yield return new WaitForSeconds(0.5f);
        // This is the hole card. Its ace flag is recorded now, but its value stays out of
        // dealerCount until StandNum reveals it with OpenForceCard, or a player bust in HitButton
        // does.
        dealerCard2.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
        if (dealerCard2.myCard.isA)
        {
            dealerStackHasA = true;
        }
        yield return new WaitForSeconds(0.5f);
        playerCard2.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
        if (playerCard2.myCard.isA)
        {
            playerStackHasA = true;
        }
        playerCount += playerCard2.cardValue;

        // The buttons are enabled only after all four cards are down, so a hit cannot interleave
        // with the deal.
        standBtn.interactable = true;
        hitButton.interactable = true;
        // An opening total of 21 or more goes through HitButton, which draws nothing at that
        // total. At 21 it stands; a total such as 22 with playerStackHasA set drops to 12 without
        // a draw.
        if (playerCount >= 21)
        {
            HitButton();
        }
    }
    /// <summary>
    /// Pulls every displayed value each frame, so the other methods only change fields and
    /// PlayerPrefs and never the texts.
    /// </summary>
    void Update()
    {
        gamblingMotivationSlider.value = playerStats.gamblingMotivation;
        // F1 formats with one decimal place, so a bet of 250 shows as 250.0.
        chipTxt.text = bet.ToString("F1");
        moneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1");
        dealerPointTxt.text = dealerCount.ToString();
        playerPointTxt.text = playerCount.ToString();
        betValue.text = "$" + betSlider.value.ToString("F1");

        // The bet maximum is the balance capped at 2000: a balance of 750 gives 750, and a balance
        // of 5000 gives 2000.
        if (PlayerPrefs.GetFloat("cardmoney") >= 2000)
        {
            betSlider.maxValue = 2000;
        }
        else
        {
            betSlider.maxValue = PlayerPrefs.GetFloat("cardmoney");
        }

        // Below a balance of 1 the slider is locked, matching StartBet's minimum bet of 1.
        if (PlayerPrefs.GetFloat("cardmoney") >= 1)
        {
            betSlider.interactable = true;
        } else
        {
            betSlider.interactable = false;
        }
    }

    /// <summary>
    /// Draws one card for the player while the total is under 21, then settles the total. Over 21
    /// it either uses the ace reduction or busts, and exactly 21 stands automatically.
    /// </summary>
    public void HitButton()
    {
        if (playerCount < 21)
        {
            // Tests slots from playerCard6 downwards for the highest active one and fills the slot
            // after it. When playerCard6 is active, the draw always goes to playerCard7.
            if (playerCard6.gameObject.activeInHierarchy)
            {
                playerCard7.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                if (playerCard7.myCard.isA)
                {
                    playerStackHasA = true;
                }
                playerCount += playerCard7.cardValue;

            }
            else
            {
                if (playerCard5.gameObject.activeInHierarchy)
                {
                    playerCard6.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                    if (playerCard6.myCard.isA)
                    {
                        playerStackHasA = true;
                    }
                    playerCount += playerCard6.cardValue;

                }
                else
                {
                    if (playerCard4.gameObject.activeInHierarchy)
                    {
                        playerCard5.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                        if (playerCard5.myCard.isA)
                        {
                            playerStackHasA = true;
                        }
                        playerCount += playerCard5.cardValue;
                    }
                    else
                    {
                        if (playerCard3.gameObject.activeInHierarchy)
                        {
                            playerCard4.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                            if (playerCard4.myCard.isA)
                            {
                                playerStackHasA = true;
                            }
                            playerCount += playerCard4.cardValue;
                        }
                        else
                        {
                            // Only playerCard2 active means the opening hand, so the first hit
                            // goes to slot 3. If playerCard2 is inactive, nothing is drawn.
                            if (playerCard2.gameObject.activeInHierarchy)
                            {
                                playerCard3.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                                if (playerCard3.myCard.isA)
                                {
                                    playerStackHasA = true;
                                }
                                playerCount += playerCard3.cardValue;
                            }
                        }
                    }
                }
            }
           

        }
        // This runs even when no card was drawn, which is how SetFirstCards handles an opening
        // total of 21 or more.
        if (playerCount > 21)
        {
            if (playerStackHasA)
            {
                // Takes 10 off for the flagged ace; for example, 25 becomes 15. The flag is
                // cleared so the same ace is not reduced twice.
                playerStackHasA = false;
                playerCount -= 10;
            }
            else
            {
                // On a player bust, EndGame runs while playerCount is over 21, so it credits
                // nothing. The hole card is revealed and added afterwards only so the dealer total
                // on screen is complete.
                EndGame();
                dealerCard2.OpenForceCard();
                dealerCount += dealerCard2.cardValue;
            }
        }else if (playerCount == 21)
        {
            // At exactly 21 the turn ends automatically. Because this is an else branch, a total
            // brought down to 21 by the ace reduction does not stand in the same call.
            StandButton();
        }

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Ends the player's turn. Both buttons are disabled first so no hit can change playerCount
    /// while the dealer plays.
    /// </summary>
    public void StandButton()
    {
        standBtn.interactable = false;
        hitButton.interactable = false;
        // Stops any earlier dealer sequence before starting a new one, so repeated calls do not
        // leave two running.
        if (myStandRoutine != null)
        {
            StopCoroutine(myStandRoutine);
        }
        myStandRoutine = StartCoroutine(StandNum());
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }
    /// <summary>
    /// Reveals the hole card, then draws into slots 3 to 7 with 1 second pauses while the total is
    /// under 17. The round ends at 17 to 21, or on a bust with no ace to reduce. again is true when
    /// the routine restarts itself after an ace reduction, so the hole card is not added a second
    /// time.
    /// </summary>
    IEnumerator StandNum(bool again = false)
    {
        yield return new WaitForSeconds(0.5f);
        
        // The reveal repeats on a restart, which only sets the same sprite again.
        dealerCard2.OpenForceCard();
        if (!again)
        {
            // Example: a first dealer card worth 10 and a hole card worth 7 make 17, so every draw
            // below is skipped and the final else calls EndGame.
            dealerCount += dealerCard2.cardValue;
            // When the total is over 21 and an ace is flagged, 10 is taken off and the sequence
            // restarts with again set, so drawing continues from the lower total. With no ace, the
            // dealer busts and EndGame pays the player.
            if (dealerCount > 21)
            {
                if (dealerStackHasA)
                {
                    dealerStackHasA = false;
                    dealerCount -= 10;
                    if (myStandRoutine != null)
                    {
                        StopCoroutine(myStandRoutine);
                    }
                    myStandRoutine = StartCoroutine(StandNum(true));
                }
                else
                {
                    EndGame();
                }
            }
        }

        // Each stage waits 1 second, draws into its slot only if that slot is still hidden, and
        // rechecks the total. After a restart, slots the earlier sequence already filled are
        // skipped rather than redrawn.
        if (dealerCount < 17)
        {
            yield return new WaitForSeconds(1);
            if (!dealerCard3.gameObject.activeInHierarchy)
            {
                dealerCard3.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                if (dealerCard3.myCard.isA)
                {
                    dealerStackHasA = true;
                }
                dealerCount += dealerCard3.cardValue;
                if (dealerCount > 21)
                {
                    if (dealerStackHasA)
                    {
                        dealerStackHasA = false;
                        dealerCount -= 10;
                        if (myStandRoutine != null)
                        {
                            StopCoroutine(myStandRoutine);
                        }
                        myStandRoutine = StartCoroutine(StandNum(true));
                    }
                    else
                    {
                        EndGame();
                    }
                }
            }
            // The second stage compares against the total after the first draw. At 17 or more, the
            // else at the end of this block settles the round.
            yield return new WaitForSeconds(1);
            if (dealerCount < 17)
            {
                if (!dealerCard4.gameObject.activeInHierarchy)
                {
                    dealerCard4.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                    if (dealerCard4.myCard.isA)
                    {
                        dealerStackHasA = true;
                    }
                    dealerCount += dealerCard4.cardValue;
                    if (dealerCount > 21)
                    {
                        if (dealerStackHasA)
                        {
                            dealerStackHasA = false;
                            dealerCount -= 10;
                            if (myStandRoutine != null)
                            {
                                StopCoroutine(myStandRoutine);
                            }
                            myStandRoutine = StartCoroutine(StandNum(true));
                        }
                        else
                        {
                            EndGame();
                        }
                    }
                }
                else
                {
                    // Slot 4 is already filled, as happens after a restart, so only the bust check
                    // runs before moving on to slot 5.
                    if (dealerCount > 21)
                    {
                        if (dealerStackHasA)
                        {
                            dealerStackHasA = false;
                            dealerCount -= 10;
                            if (myStandRoutine != null)
                            {
                                StopCoroutine(myStandRoutine);
                            }
                            myStandRoutine = StartCoroutine(StandNum(true));
                        }
                        else
                        {
                            EndGame();
                        }
                    }
                }
                yield return new WaitForSeconds(1);
                if (dealerCount < 17)
                {
                    if (!dealerCard5.gameObject.activeInHierarchy)
                    {
                        dealerCard5.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                        if (dealerCard5.myCard.isA)
                        {
                            dealerStackHasA = true;
                        }
                        dealerCount += dealerCard5.cardValue;
                        if (dealerCount > 21)
                        {
                            if (dealerStackHasA)
                            {
                                dealerStackHasA = false;
                                dealerCount -= 10;
                                if (myStandRoutine != null)
                                {
                                    StopCoroutine(myStandRoutine);
                                }
                                myStandRoutine = StartCoroutine(StandNum(true));
                            }
                            else
                            {
                                EndGame();
                            }
                        }
                    }
                    else if (!dealerCard4.gameObject.activeInHierarchy)
                    {
                        // Reached only when slot 5 is active while slot 4 is not. The round ends
                        // here unless an ace reduction restarts it.
                        if (dealerCount > 21)
                        {
                            if (dealerStackHasA)
                            {
                                dealerStackHasA = false;
                                dealerCount -= 10;
                                if (myStandRoutine != null)
                                {
                                    StopCoroutine(myStandRoutine);
                                }
                                myStandRoutine = StartCoroutine(StandNum(true));
                            }
                            else
                            {
                                EndGame();
                            }
                        }
                        else
                        {
                            EndGame();
                        }
                    }
                    // Stage for slot 6, following the same pattern as the slots before it.
                    yield return new WaitForSeconds(1);
                    if (dealerCount < 17)
                    {
                        if (!dealerCard6.gameObject.activeInHierarchy)
                        {
                            dealerCard6.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                            if (dealerCard6.myCard.isA)
                            {
                                dealerStackHasA = true;
                            }
                            dealerCount += dealerCard6.cardValue;
                            if (dealerCount > 21)
                            {
                                if (dealerStackHasA)
                                {
                                    dealerStackHasA = false;
                                    dealerCount -= 10;
                                    if (myStandRoutine != null)
                                    {
                                        StopCoroutine(myStandRoutine);
                                    }
                                    myStandRoutine = StartCoroutine(StandNum(true));
                                }
                                else
                                {
                                    EndGame();
                                }
                            }
                        }
                        else
                        {
                            if (dealerCount > 21)
                            {
                                if (dealerStackHasA)
                                {
                                    dealerStackHasA = false;
                                    dealerCount -= 10;
                                    if (myStandRoutine != null)
                                    {
                                        StopCoroutine(myStandRoutine);
                                    }
                                    myStandRoutine = StartCoroutine(StandNum(true));
                                }
                                else
                                {
                                    EndGame();
                                }
                            }
                        }
                        yield return new WaitForSeconds(1);
                        // Slot 7 is the dealer's last card, so any total of 21 or less after it
                        // ends the round through the else beside the bust check, even below 17.
                        if (dealerCount < 17)
                        {
                            if (!dealerCard7.gameObject.activeInHierarchy)
                            {
                                dealerCard7.SetCard(playingCards[Random.Range(0, playingCards.Length)]);
                                if (dealerCard7.myCard.isA)
                                {
                                    dealerStackHasA = true;
                                }
                                dealerCount += dealerCard7.cardValue;
                                if (dealerCount > 21)
                                {
                                    if (dealerStackHasA)
                                    {
                                        dealerStackHasA = false;
                                        dealerCount -= 10;
                                        if (myStandRoutine != null)
                                        {
                                            StopCoroutine(myStandRoutine);
                                        }
                                        myStandRoutine = StartCoroutine(StandNum(true));
                                    }
                                    else
                                    {
                                        EndGame();
                                    }
                                }
                                else
                                {
                                    EndGame();
                                }
                            }
                            else
                            {
                                if (dealerCount > 21)
                                {
                                    if (dealerStackHasA)
                                    {
                                        dealerStackHasA = false;
                                        dealerCount -= 10;
                                        if (myStandRoutine != null)
                                        {
                                            StopCoroutine(myStandRoutine);
                                        }
                                        myStandRoutine = StartCoroutine(StandNum(true));
                                    }
                                    else
                                    {
                                        EndGame();
                                    }
                                }
                                else
                                {
                                    EndGame();
                                }
                            }
                        }else
                        {
                            // Reached with a total of 17 or more before slot 7. At 17 to 21 the
                            // round ends. Over 21, only the ace case is handled here, because a
                            // bust without an ace already called EndGame when that card was drawn.
                            if (dealerCount > 21)
                            {
                                if (dealerStackHasA)
                                {
                                    dealerStackHasA = false;
                                    dealerCount -= 10;
                                    if (myStandRoutine != null)
                                    {
                                        StopCoroutine(myStandRoutine);
                                    }
                                    myStandRoutine = StartCoroutine(StandNum(true));
                                }
                            }
                            else
                            {
                                EndGame();
                            }
                        }

                    }
                    else
                    {
                        // Same closing check after slot 5.
                        if (dealerCount > 21)
                        {
                            if (dealerStackHasA)
                            {
                                dealerStackHasA = false;
                                dealerCount -= 10;
                                if (myStandRoutine != null)
                                {
                                    StopCoroutine(myStandRoutine);
                                }
                                myStandRoutine = StartCoroutine(StandNum(true));
                            }
                        }
                        else
                        {
                            EndGame();
                        }
                    }
                }
                else
                {
                    // Same closing check after slot 4.
                    if (dealerCount > 21)
                    {
                        if (dealerStackHasA)
                        {
                            dealerStackHasA = false;
                            dealerCount -= 10;
                            if (myStandRoutine != null)
                            {
                                StopCoroutine(myStandRoutine);
                            }
                            myStandRoutine = StartCoroutine(StandNum(true));
                        }
                    }
                    else
                    {
                        EndGame();
                    }
                }
            }else
            {
                // Same closing check after slot 3.
                if (dealerCount > 21)
                {
                    if (dealerStackHasA)
                    {
                        dealerStackHasA = false;
                        dealerCount -= 10;
                        if (myStandRoutine != null)
                        {
                            StopCoroutine(myStandRoutine);
                        }
                        myStandRoutine = StartCoroutine(StandNum(true));
                    }
                }
                else
                {
                    EndGame();
                }
            }


        }
        else
        {
            // Closing check for a dealer who is already at 17 or more after the reveal. A bust
            // without an ace already ended the round in the reveal step above, so only the
            // reduction is handled here.
            if (dealerCount > 21)
            {
                if (dealerStackHasA)
                {
                    dealerStackHasA = false;
                    dealerCount -= 10;
                    if (myStandRoutine != null)
                    {
                        StopCoroutine(myStandRoutine);
                    }
                    myStandRoutine = StartCoroutine(StandNum(true));
                }
            }
            else
            {
                EndGame();
            }
        }
        
        // Ends the round at a dealer 21 unless EndGame has already run. The end panel's active
        // state serves as that marker and keeps the payout from being credited twice.
        if (dealerCount == 21 && !endGamePanels.activeSelf)
        {
            EndGame();
        }
        

    }

    /// <summary>
    /// Settles the stake, which was already debited, by crediting "cardmoney": twice bet for a win,
    /// bet back for a push, and nothing for a loss or any player total over 21. The checks run in
    /// order, so a dealer bust pays the player before the totals are compared.
    /// </summary>
    public void EndGame()
    {
        // StandNum's final check reads this panel's active state to tell whether the round has
        // ended.
        endGamePanels.SetActive(true);
        standBtn.interactable = false;
        hitButton.interactable = false;
        if (playerCount <= 21) {
            if (dealerCount > 21)
            {
                // Dealer over 21 with the player at 21 or less: a bet of 100 credits 200, a net
                // gain of 100.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + (bet * 2));
            }
            else if (playerCount == 21)
            {
                // Player 21 against dealer 21 is a push that returns the stake. Against any other
                // dealer total it pays the same 2x as any other win.
                if(dealerCount != 21)
                {
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + (bet * 2));
                }
                else
                {
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + bet);
                }

            }
            else if (playerCount > dealerCount)
            {
                // Example: player 19 against dealer 18 credits twice the bet.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + (bet * 2));
            }
            else if (dealerCount <= playerCount)
            {
                // This is reached only when playerCount is not above dealerCount, so the condition
                // holds only on a tie. For example, 18 against 18 returns the stake, while 17
                // against 20 falls through and credits nothing.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + bet);
            }
               
        }
     
    }
}
