/*
 * Drives a game-within-a-game's menu flow, from a timed loading screen through fake matchmaking
 * and a match-found progress bar to team selection, then shows win or loss results and tournament
 * rewards. OnEnable resets the panels and starts the loading coroutine, after which Update polls
 * panel visibility each frame to advance matchmaking and loading. Button handlers flip those
 * panels on and off to move between stages. Rank and experience live in PlayerPrefs under "csrank"
 * and "csexperinece", which Update displays and EndGame, CloseDustMap and Banned change.
 * Tournament state is shared with TournamentPage through its IP and completion flag.
 */
using NaughtyAttributes;
using Steamworks;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CountarStrika : MonoBehaviour
{
    /// <summary>
    /// Multiplier on the match-found progress per second; at 5 the bar climbs 5 per second and
    /// reaches 100 after about 20 seconds.
    /// </summary>
    public float gameLoadSpeed = 5f;

    public GameObject gameloadingPanel;
    public GameObject gameMenuPanel;
    public GameObject matchmakingPanel;
    public GameObject optionPanel;
    public GameObject matchFoundedPanel;
    public GameObject gameRawImage;
    public GameObject choosePanel;
    public GameObject marketPanel;
    public GameObject youLoseObj;
    public GameObject youWinObj;
    public GameObject hackPanel;

    public Text matchmakingTimeTxt;
    /// <summary>
    /// Seconds spent on the matchmaking panel, compared against matchmakingTarget in Update and
    /// reset to 0 by CancelMatchmaking.
    /// </summary>
    public float matchmakingTime = 0;
    public Sprite[] crosshairs;
    public Image corsshair;
    /// <summary>
    /// Whole seconds of matchmaking before a match is found, picked by StartRanked.
    /// </summary>
    public int matchmakingTarget = 0;

    /// <summary>
    /// Progress of the match-found bar on a 0 to 100 scale, reset to 0 once it reaches 100.
    /// </summary>
    public float matchFoundedTimer = 0;
    public Slider matchfoundedSlider;
    public Text matchFoundedPercentTxt;

    public CsPlayerMovement csPlayer;
    public GameObject dust2Map;
    public CounterManager counterManager;

    public GameObject rebel1Cross;
    public GameObject rebel2Cross;
    public GameObject rebelWinCross;
    public GameObject swat1Cross;
    public GameObject swat2Cross;
    public GameObject swatWinCross;

    public GameObject endGamePanel;
    public Slider experienceSlider;
    public int rankLevel = 0;
    public float experience = 0;
    public Text expTxt;
    public Text rankTxt;
    public Text rankMainTxt;

    public Text youLosePointTxt;
    public Text youWinPointTxt;

    public AudioSource mySource;
    public AudioClip gameFound;
    public AudioClip uiClick;

    public TMP_InputField inputField;
    public TournamentPage tournamentPage;
    /// <summary>
    /// Both tournament flags must be true for EndGame and Banned to settle a tournament. Either
    /// failure branch of JoinButton leaves them unchanged.
    /// </summary>
    public bool tournamentisStart;
    public bool tournamentJoin;

    /// <summary>
    /// Not cleared by OnEnable, so once Banned has run, the hack panel reappears on every later
    /// enable of this component.
    /// </summary>
    public bool banned;

    /// <summary>
    /// Resets every stage panel and the timers so each enable starts from the loading screen.
    /// Leftover tournament flags from an unfinished match are dropped here.
    /// </summary>
    private void OnEnable()
    {
        gameloadingPanel.SetActive(false);
        gameMenuPanel.SetActive(false);
        matchmakingTime = 0;
        matchmakingPanel.SetActive(false);
        optionPanel.SetActive(false);
        matchFoundedPanel.SetActive(false);
        // The coroutine yields on its first line, so the panels hidden after this call are still
        // hidden before the loading panel appears.
        StartCoroutine(StartGameRoutine());
        gameRawImage.SetActive(false);
        endGamePanel.SetActive(false);
        matchFoundedTimer = 0;
        tournamentisStart = false;
        tournamentJoin = false;

        hackPanel.SetActive(false);
        if (banned)
            hackPanel.SetActive(true);
    }

    /// <summary>
    /// Waits 1 second, shows the loading panel for 7 seconds, then hands over to the main menu, so
    /// the menu appears 8 seconds after enabling.
    /// </summary>
    IEnumerator StartGameRoutine()
    {
        yield return new WaitForSeconds(1f);
        gameloadingPanel.SetActive(true);
        yield return new WaitForSeconds(7f);
        gameloadingPanel.SetActive(false);
        gameMenuPanel.SetActive(true);
    }

    /// <summary>
    /// Joins a tournament only when the typed text is longer than 3 characters and equals the
    /// tournament page's current IP. Both failure cases show the same warning. The end-game panel
    /// is hidden in every case.
    /// </summary>
    public void JoinButton()
    {
        if (inputField.text.Length > 3)
        {
            if (inputField.text == tournamentPage.currentTournamentIP)
            {
                tournamentisStart = true;
                // Skips matchmaking and goes straight to the match-found stage, which Update then
                // advances.
                matchFoundedPanel.SetActive(true);
                mySource.PlayOneShot(gameFound, 1);

                tournamentJoin = true;

                bool isUnlocked;
                // GetAchievement returns false if the Steam call fails, so the achievement is set
                // only when the query succeeds and it is not yet unlocked. StoreStats makes the
                // change persist.
                if (SteamUserStats.GetAchievement("achievement_01", out isUnlocked) && isUnlocked == false)
                {
                    SteamUserStats.SetAchievement("achievement_01");
                    SteamUserStats.StoreStats();
                }
            }
            else
            {
                WarningTipManager.Instance.ShowWarning("IP address not found", 1.5f);
            }
        }
        else
        {
            WarningTipManager.Instance.ShowWarning("IP address not found", 1.5f);
        }
        endGamePanel.SetActive(false);
    }

    void Update()
    {
        // Rank is read from PlayerPrefs every frame, so changes made by EndGame or Banned show up
        // without extra refresh code.
        rankTxt.text = PlayerPrefs.GetFloat("csrank").ToString();
        expTxt.text = "%" + experienceSlider.value.ToString("F1");
        rankMainTxt.text = rankTxt.text;

        if (matchmakingPanel.activeInHierarchy)
        {
            matchmakingTime += Time.deltaTime;
            matchmakingTimeTxt.text = ((int)matchmakingTime).ToString();

            // The target is a whole number of seconds from Random.Range(10, 20), so it falls
            // between 10 and 19. For a target of 12, the match is found on the first frame the
            // time reaches 12.0.
            if (matchmakingTime >= matchmakingTarget)
            {
                // CancelMatchmaking hides the panel and zeroes the time, so this branch runs once.
                // It also plays the click sound, which plays alongside the game-found sound.
                CancelMatchmaking();
                matchFoundedPanel.SetActive(true);
                mySource.PlayOneShot(gameFound, 1);
            }
        }

        if (matchFoundedPanel.activeInHierarchy)
        {
            // The label is set before the timer advances, so it shows the previous frame's value.
            matchFoundedPercentTxt.text = "%" + matchFoundedTimer.ToString("F1");
            matchFoundedTimer += Time.deltaTime * gameLoadSpeed;
            matchfoundedSlider.value = matchFoundedTimer;

            // Once the bar reaches 100, the map, view and team choice open. Nothing else happens
            // until SwatSelected or TerroristSelected closes the choice panel.
            if (matchFoundedTimer >= 100)
            {
                matchFoundedTimer = 0;
                matchFoundedPanel.SetActive(false);
                dust2Map.SetActive(true);
                gameRawImage.SetActive(true);
                choosePanel.SetActive(true);
            }
        }

        // Markers only accumulate. At 2 points, the marker from point 1 stays on because nothing
        // turns it off until the score returns to 0. Values outside 0 to 3 leave the markers as
        // they are.
        if (counterManager.tPoint == 1)
            rebel1Cross.SetActive(true);
        else if (counterManager.tPoint == 2)
            rebel2Cross.SetActive(true);
        else if (counterManager.tPoint == 3)
            rebelWinCross.SetActive(true);
        else if (counterManager.tPoint == 0)
        {
            rebel1Cross.SetActive(false);
            rebel2Cross.SetActive(false);
            rebelWinCross.SetActive(false);
        }

        // The other team's markers follow the same rules using ctPoint.
        if (counterManager.ctPoint == 1)
            swat1Cross.SetActive(true);
        else if (counterManager.ctPoint == 2)
            swat2Cross.SetActive(true);
        else if (counterManager.ctPoint == 3)
            swatWinCross.SetActive(true);
        else if (counterManager.ctPoint == 0)
        {
            swat1Cross.SetActive(false);
            swat2Cross.SetActive(false);
            swatWinCross.SetActive(false);
        }
    }

    public void ClickUiButtonSfx()
    {
        mySource.PlayOneShot(uiClick, 1);
    }
    public void StartRanked()
    {
        matchmakingPanel.SetActive(true);
        // The int overload excludes the upper bound, so the wait is 10 to 19 seconds.
        matchmakingTarget = Random.Range(10, 20);
        mySource.PlayOneShot(uiClick, 1);
        endGamePanel.SetActive(false);
    }

    public void CancelMatchmaking()
    {
        matchmakingPanel.SetActive(false);
        matchmakingTime = 0;
        mySource.PlayOneShot(uiClick, 1);
    }

    /// <summary>
    /// The value must be a valid index into crosshairs, otherwise the array access throws.
    /// </summary>
    public void ChangeCrosshair(int value)
    {
        corsshair.sprite = crosshairs[value];
    }

    public void SwatSelected()
    {
        choosePanel.SetActive(false);
        csPlayer.SelectedSwatTeam();
        mySource.PlayOneShot(uiClick, 1);
        endGamePanel.SetActive(false);
    }

    public void TerroristSelected()
    {
        choosePanel.SetActive(false);
        csPlayer.SelectedTerroristTeam();
        mySource.PlayOneShot(uiClick, 1);
        endGamePanel.SetActive(false);
    }

    /// <summary>
    /// Leaving while the map is still active counts as quitting a ranked match: a notice mail is
    /// sent in the saved language and 15 experience is removed. If the map is already inactive,
    /// only the cleanup runs.
    /// </summary>
    public void CloseDustMap()
    {
        if (dust2Map.activeInHierarchy)
        {
            // The ten recognised language keys each get their own text. Any other value sends no
            // mail, but the penalty still applies.
            if (PlayerPrefs.GetString("language") == "english")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "We detected that you left the rank match before Countar Strika game ended. So we reduced your rank score a little. Please be more respectful of other players. -This is an automated message, please do not reply");
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "我们检测到您在Countar Strika游戏结束之前离开了等级比赛。 因此，我们降低了您的排名分数。 请更尊重其他玩家。 -这是一条自动消息，请不要回复");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "Nous avons détecté que vous aviez quitté le match de classement avant la fin du jeu Countar Strika. Nous avons donc réduit un peu votre score de classement. Soyez plus respectueux des autres joueurs. -Ceci est un message automatisé, veuillez ne pas répondre");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "Wir haben festgestellt, dass Sie das Rangmatch vor dem Ende des Countar Strika-Spiels verlassen haben. Deshalb haben wir Ihre Rangliste ein wenig reduziert. Bitte seien Sie respektvoller gegenüber anderen Spielern. -Dies ist eine automatisierte Nachricht, bitte nicht antworten");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "Detectamos que dejaste el rango antes de que terminara el juego Countar Strika. Así que redujimos un poco tu puntaje de rango. Por favor sea más respetuoso con otros jugadores. -Este es un mensaje automatizado, por favor no responda");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "Detectamos que você deixou a partida de classificação antes do final do jogo Countar Strika. Então reduzimos um pouco a sua pontuação no ranking. Por favor, seja mais respeitoso com os outros jogadores. -Esta é uma mensagem automática, por favor não responda");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "Countar Strikaゲームが終了する前にランクマッチを離れたことを検出しました。 そのため、ランクスコアを少し下げました。 他のプレイヤーをもっと尊重してください。 -これは自動メッセージです。返信しないでください。");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "Wykryliśmy, że opuściłeś mecz rankingowy przed zakończeniem gry Countar Strika. Więc zmniejszyliśmy trochę twój wynik w rankingu. Miej więcej szacunku dla innych graczy. - To jest wiadomość automatyczna, proszę nie odpowiadać");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "Мы обнаружили, что вы вышли из рангового матча до окончания игры Countar Strika. Поэтому мы немного понизили ваш рейтинг. Пожалуйста, будьте более уважительными по отношению к другим игрокам. -Это автоматическое сообщение, пожалуйста, не отвечайте");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                MailManager.Instance.GenerateMail("VanvE Corp.", "Countar Strika oyunu bitmeden rütbe maçından ayrıldığını tespit ettik. Bu yüzden rütbe puanınızı biraz düşürdük. Lütfen diğer oyunculara daha saygılı olun. -Bu otomatik bir mesajdır, lütfen cevap vermeyin");
            }

            // Experience is clamped at 0: 10 becomes -5 and is then stored as 0.
            PlayerPrefs.SetFloat("csexperinece", PlayerPrefs.GetFloat("csexperinece") - 15f);
            if (PlayerPrefs.GetFloat("csexperinece") < 0)
                PlayerPrefs.SetFloat("csexperinece", 0);
        }

        // Cleanup and hiding the map run whether or not the penalty applied.
        counterManager.EndGameClean();
        dust2Map.SetActive(false);
    }

    /// <summary>
    /// Wipes rank and experience to 0 and returns to the menu with the hack panel instead of
    /// results. A joined tournament is closed out and its IP cleared, with no prize paid.
    /// </summary>
    public void Banned()
    {
        banned = true;

        counterManager.gameObject.SetActive(false);
        gameRawImage.SetActive(false);
        gameMenuPanel.SetActive(true);

        endGamePanel.SetActive(false);

        hackPanel.SetActive(true);
        PlayerPrefs.SetFloat("csrank", 0);
        PlayerPrefs.SetFloat("csexperinece", 0);

        if (tournamentisStart && tournamentJoin)
        {
            tournamentisStart = false;
            tournamentPage.completed = true;
            tournamentPage.currentTournamentIP = string.Empty;
            tournamentJoin = false;
        }
    }

    /// <summary>
    /// Returns to the menu and shows results. The point value is only displayed here and is not
    /// added to experience. Experience already stored at 99 or more is turned into one rank, so
    /// 99.5 becomes rank +1 and experience 0.
    /// </summary>
    public void EndGame(bool playerisWin, float point)
    {
        counterManager.gameObject.SetActive(false);
        gameRawImage.SetActive(false);
        gameMenuPanel.SetActive(true);

        endGamePanel.SetActive(true);

        if (PlayerPrefs.GetFloat("csexperinece") >= 99)
        {
            PlayerPrefs.SetFloat("csrank", PlayerPrefs.GetFloat("csrank") + 1);
            PlayerPrefs.SetFloat("csexperinece", 0);
        }
        // Guards the slider against a negative stored value before it is displayed.
        if (PlayerPrefs.GetFloat("csexperinece") < 0)
            PlayerPrefs.SetFloat("csexperinece", 0);
        experienceSlider.value = PlayerPrefs.GetFloat("csexperinece");

        if (playerisWin)
        {
            youWinObj.SetActive(true);
            youLoseObj.SetActive(false);
            youWinPointTxt.text = "+" + point;

            if (tournamentisStart && tournamentJoin)
            {
                // The prize goes into the "cardmoney" preference only on a win while both
                // tournament flags are set. The flags are then cleared so the prize cannot be paid
                // again.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + tournamentPage.tournamentWinPrize);
                tournamentisStart = false;
                tournamentPage.completed = true;
                tournamentPage.currentTournamentIP = string.Empty;
                tournamentJoin = false;

                if (PlayerPrefs.GetString("language") == "english")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "The tournament reward has been sent to your credit card.");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "比赛奖励已发送到您的信用卡。");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "La récompense du tournoi a été envoyée sur votre carte de crédit.");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "Die Turnierbelohnung wurde auf Ihre Kreditkarte überwiesen.");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "La recompensa del torneo ha sido enviada a su tarjeta de crédito.");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "A recompensa do torneio foi enviada para o seu cartão de crédito.");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "トーナメントの報酬がクレジットカードに送信されました。");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "Nagroda turniejowa została wysłana na Twoją kartę kredytową.");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "Турнирное вознаграждение было отправлено на вашу кредитную карту.");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    MailManager.Instance.GenerateMail("Tournament Co.", "Turnuva ödülü kredi kartınıza gönderildi.");
                }
            }
            bool isUnlocked;
            // Set on any win, in or out of a tournament, once per player, following the same
            // check-then-set rule as in JoinButton.
            if (SteamUserStats.GetAchievement("achievement_06", out isUnlocked) && isUnlocked == false)
            {
                SteamUserStats.SetAchievement("achievement_06");
                SteamUserStats.StoreStats();
            }
        }
        else
        {
            youWinObj.SetActive(false);
            youLoseObj.SetActive(true);
            youLosePointTxt.text = "-" + point;

            // A loss still ends the tournament and clears its IP, but without a reward or mail.
            if (tournamentisStart && tournamentJoin)
            {
                tournamentisStart = false;
                tournamentPage.completed = true;
                tournamentPage.currentTournamentIP = string.Empty;
                tournamentJoin = false;
            }
        }
    }
}
