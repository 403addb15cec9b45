/*
 * Runs one scratch-card round. Buying deducts 50 from the "cardmoney" balance in PlayerPrefs and
 * calls SetGame, which clears old masks, resets the round state, rolls a prize for each of six
 * cells, and counts how many cells hold each tier. Update watches the six cells. Once ScratchMoney
 * has marked every cell as seen, Update sets endgame, pays the highest tier that appears on at
 * least three cells, and shows the result panel. The endgame flag keeps the payout to once per
 * round and also silences the scratch sound in ScratchCardEffect. BackScratchBtn closes the round.
 */
using System;
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ScratchPage : MonoBehaviour {
    /// <summary>
    /// One sprite per prize tier, used both on the cells and on the result image. spriteNothing is
    /// shown when no tier reaches three cells.
    /// </summary>
    public Sprite sprite20;
    public Sprite sprite50;
    public Sprite sprite100;
    public Sprite sprite500;
    public Sprite sprite1k;
    public Sprite sprite5k;
    public Sprite spriteNothing;

    /// <summary>
    /// The six prize cells. SetGame assigns each one a sprite, and Update waits until all six
    /// report seeTheMoney.
    /// </summary>
    public ScratchMoney money1;
    public ScratchMoney money2;
    public ScratchMoney money3;
    public ScratchMoney money4;
    public ScratchMoney money5;
    public ScratchMoney money6;

    /// <summary>
    /// True from the payout frame until the next SetGame. ScratchCardEffect reads it to keep the
    /// scratch sound off after the result.
    /// </summary>
    public           bool      endgame;
    /// <summary>
    /// Per-tier count of cells holding that prize. After SetGame the six counters always sum to 6.
    /// </summary>
    public           int       winCount20;
    public           int       winCount50;
    public           int       winCount100;
    public           int       winCount500;
    public           int       winCount1k;
    public           int       winCount5k;
    public           GameObject endGamePanel;
    public           Image      endGameImage;
    public           GameObject scratchPanel;
    /// <summary>
    /// The scratch effect whose spawned mask objects are destroyed on setup and on leaving.
    /// </summary>
    public           ScratchCardEffect sctrachCardEffect;
    public           Text                      moneyTxt;
    public           PlayerStats               playerStats;
    public           Slider           gamblingMotivationSlider;


    /// <summary>
    /// Working values reused by each of the six rolls in SetGame. They carry nothing from one call
    /// to the next.
    /// </summary>
    private float       _rand;
    private ScratchMoney _myMoney;

    /// <summary>
    /// Maps gamblingLevel 1 to 8 onto the slider maximum, from 100 up to 300. Any other level
    /// leaves the previous maximum in place. This runs each time the component is enabled, so a
    /// level change shows on the next enable.
    /// </summary>
    private void OnEnable() {
        if (playerStats.gamblingLevel == 1) {
            gamblingMotivationSlider.maxValue = 100;
        }

        if (playerStats.gamblingLevel == 2) {
            gamblingMotivationSlider.maxValue = 120;
        }

        if (playerStats.gamblingLevel == 3) {
            gamblingMotivationSlider.maxValue = 130;
        }

        if (playerStats.gamblingLevel == 4) {
            gamblingMotivationSlider.maxValue = 150;
        }

        if (playerStats.gamblingLevel == 5) {
            gamblingMotivationSlider.maxValue = 170;
        }

        if (playerStats.gamblingLevel == 6) {
            gamblingMotivationSlider.maxValue = 200;
        }

        if (playerStats.gamblingLevel == 7) {
            gamblingMotivationSlider.maxValue = 250;
        }

        if (playerStats.gamblingLevel == 8) {
            gamblingMotivationSlider.maxValue = 300;
        }
    }

    private void Update() {
        // The slider reads the playerStats field, while the buy checks and SetGame use
        // PlayerStats.Instance.
        gamblingMotivationSlider.value = playerStats.gamblingMotivation;

        // Shows the balance with one decimal, for example 1234.56 becomes "1234.6$".
        moneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1") + "$";

        // The endgame == false term makes the payout happen once: without it every later frame
        // would add the prize again, because the six flags stay true until SetGame.
        if (money1.seeTheMoney &&
            money2.seeTheMoney &&
            money3.seeTheMoney &&
            money4.seeTheMoney &&
            money5.seeTheMoney &&
            money6.seeTheMoney && endgame == false) {
            endgame = true;
            // Tiers are tested from highest to lowest, so the highest qualifying tier wins. Six
            // cells allow at most two tiers to reach three. For example, three 5k cells and three
            // 20 cells pay 5000 only.
            if (winCount5k >= 3) {
                endGameImage.sprite = sprite5k;
                PlayerPrefs.SetFloat("cardmoney",
                    PlayerPrefs.GetFloat("cardmoney") + 5000);
            }
            else if (winCount1k >= 3) {
                endGameImage.sprite = sprite1k;
                PlayerPrefs.SetFloat("cardmoney",
                    PlayerPrefs.GetFloat("cardmoney") + 1000);
            }
            else if (winCount500 >= 3) {
                endGameImage.sprite = sprite500;
                PlayerPrefs.SetFloat("cardmoney",
                    PlayerPrefs.GetFloat("cardmoney") + 500);
            }
            else if (winCount100 >= 3) {
                endGameImage.sprite = sprite100;
                PlayerPrefs.SetFloat("cardmoney",
                    PlayerPrefs.GetFloat("cardmoney") + 100);
            }
            else if (winCount50 >= 3) {
                endGameImage.sprite = sprite50;
                PlayerPrefs.SetFloat("cardmoney",
                    PlayerPrefs.GetFloat("cardmoney") + 50);
            }
            else if (winCount20 >= 3) {
                endGameImage.sprite = sprite20;
                PlayerPrefs.SetFloat("cardmoney",
                    PlayerPrefs.GetFloat("cardmoney") + 20);
            }
            else {
                // No tier reached three cells, so the balance is left unchanged and only the empty
                // result is shown.
                endGameImage.sprite = spriteNothing;
            }

            // The result panel opens only after the balance has been updated.
            endGamePanel.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys the masks and hides both panels. seeTheMoney and endgame keep their values until
    /// the next SetGame resets them.
    /// </summary>
    public void BackScratchBtn() {
        sctrachCardEffect.DeleteAllMaskedObj();
        endGamePanel.SetActive(false);
        scratchPanel.SetActive(false);
    }

    /// <summary>
    /// Needs a balance of at least 50 and PlayerStats.Instance.gamblingMotivation of at least 10.
    /// It then charges 50 and calls SetGame, which takes the 10 motivation. Example: balance 60 and
    /// motivation 15 become 10 and 5, so the next try fails on the balance check first.
    /// </summary>
    public void TryAgainBtn() {
        if (PlayerPrefs.GetFloat("cardmoney") >= 50) {
            if (PlayerStats.Instance.gamblingMotivation >= 10) {
                PlayerPrefs.SetFloat("cardmoney",
                    PlayerPrefs.GetFloat("cardmoney") - 50);
                SetGame();
            }
            else {
                // The warning text is chosen by the "language" preference. An unset or unlisted
                // language shows no warning at all.
                if (PlayerPrefs.GetString("language") == "english") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "You don't want to do this anymore today",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "chinese") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "你今天不想再这样做了",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "french") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Tu ne veux plus faire ça aujourd'hui",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "german") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Sie wollen das heute nicht mehr tun",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "spanish") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Ya no quieres hacer esto hoy",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "portuguese") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Você não quer mais fazer isso hoje",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "japanese") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "今日はもうこれをやりたくない",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "polish") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Nie chcesz już tego robić dzisiaj",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "russian") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Ты больше не хочешь этого делать сегодня",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "turkish") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Bugün daha fazla bunu yapmak istemiyorsun",
                            1.5f);
                }
            }
        }
        else {
            // The balance check runs before the motivation check, so this warning appears even
            // when motivation is also too low.
            if (PlayerPrefs.GetString("language") == "english") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Not enough balance on credit card",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "chinese") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "信用卡上没有足够的钱",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "french") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Pas assez d'argent sur la carte de crédit",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "german") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Nicht genug Geld auf Kreditkarte",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "spanish") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "No hay suficiente dinero en la tarjeta de crédito.",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "portuguese") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Dinheiro insuficiente no cartão de crédito",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "japanese") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "クレジットカードに十分なお金がありません",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "polish") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Za mało pieniędzy na karcie kredytowej",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "russian") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Недостаточно денег на кредитной карте",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "turkish") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Kredi kartında yeterli bakiye yok",
                        2f);
            }
        }
    }

    /// <summary>
    /// Same checks, charge and warnings as TryAgainBtn. This is the entry point for the first
    /// purchase.
    /// </summary>
    public void BuyStrach() {
        if (PlayerPrefs.GetFloat("cardmoney") >= 50) {
            if (PlayerStats.Instance.gamblingMotivation >= 10) {
                PlayerPrefs.SetFloat("cardmoney",
                    PlayerPrefs.GetFloat("cardmoney") - 50);
                SetGame();
            }
            else {
                // Low-motivation warning, chosen by language as in TryAgainBtn. It is called with
                // 1.5 as the second argument, while the balance warning passes 2.
                if (PlayerPrefs.GetString("language") == "english") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "You don't want to do this anymore today",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "chinese") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "你今天不想再这样做了",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "french") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Tu ne veux plus faire ça aujourd'hui",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "german") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Sie wollen das heute nicht mehr tun",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "spanish") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Ya no quieres hacer esto hoy",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "portuguese") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Você não quer mais fazer isso hoje",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "japanese") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "今日はもうこれをやりたくない",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "polish") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Nie chcesz już tego robić dzisiaj",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "russian") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Ты больше не хочешь этого делать сегодня",
                            1.5f);
                }

                else if (PlayerPrefs.GetString("language") == "turkish") {
                    WarningTipManager.Instance.
                        ShowWarning(
                            "Bugün daha fazla bunu yapmak istemiyorsun",
                            1.5f);
                }
            }
        }
        else {
            // Low-balance warning. An unlisted language shows nothing here as well.
            if (PlayerPrefs.GetString("language") == "english") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Not enough balance on credit card",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "chinese") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "信用卡上没有足够的钱",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "french") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Pas assez d'argent sur la carte de crédit",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "german") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Nicht genug Geld auf Kreditkarte",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "spanish") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "No hay suficiente dinero en la tarjeta de crédito.",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "portuguese") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Dinheiro insuficiente no cartão de crédito",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "japanese") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "クレジットカードに十分なお金がありません",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "polish") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Za mało pieniędzy na karcie kredytowej",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "russian") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Недостаточно денег на кредитной карте",
                        2f);
            }

            else if (PlayerPrefs.GetString("language") == "turkish") {
                WarningTipManager.Instance.
                    ShowWarning(
                        "Kredi kartında yeterli bakiye yok",
                        2f);
            }
        }
    }

    /// <summary>
    /// The NaughtyAttributes Button exposes SetGame in the inspector. Running it from there skips
    /// the 50 charge and the motivation check but still subtracts 10 motivation.
    /// </summary>
    [Button("Set Game")]
    public void SetGame() {
        // The result panel is hidden and the old masks are destroyed first, so the new cells start
        // uncovered.
        endGamePanel.SetActive(false);
        sctrachCardEffect.DeleteAllMaskedObj();

        // The counters must be zeroed before the rolls, or counts from the previous round would
        // add to this round's payout test.
        winCount20  = winCount50 = winCount100 = winCount500 = winCount1k = winCount5k = 0;

        // Clearing the six flags and endgame re-arms the payout check in Update for the new round.
        money1.seeTheMoney = money2.seeTheMoney = money3.seeTheMoney
            = money4.seeTheMoney = money5.seeTheMoney = money6.seeTheMoney = false;
        endgame            = false;
        // The buy paths only reach this line with motivation of at least 10, so on those paths it
        // stays at zero or above.
        PlayerStats.Instance.gamblingMotivation -= 10;

        // The scratch panel is opened before the prizes are rolled. All rolls finish in this same
        // call, so the cells are set before the next frame.
        scratchPanel.SetActive(true);



        /////For YENI OLEN 1

        _rand = Random.value;

        // Random.value lies in [0,1]. The thresholds give each cell these chances: 5k 10%, 1k 10%,
        // 500 15%, 100 20%, 50 25%, 20 20%. Example: 0.7 fails 0.90 and 0.8 but passes 0.65, so
        // the cell shows 500 and winCount500 goes up. Every cell gets some prize, so no cell is
        // ever blank.
        _myMoney = money1;
        if (_rand >= 0.90f) {
            _myMoney.mySpriteRenderer.sprite = sprite5k;
            winCount5k++;
        }
        else if (_rand >= 0.8) {
            _myMoney.mySpriteRenderer.sprite = sprite1k;
            winCount1k++;
        }
        else if (_rand >= 0.65f) {
            _myMoney.mySpriteRenderer.sprite = sprite500;
            winCount500++;
        }
        else if (_rand >= 0.45) {
            _myMoney.mySpriteRenderer.sprite = sprite100;
            winCount100++;
        }
        else if (_rand >= 0.20f) {
            _myMoney.mySpriteRenderer.sprite = sprite50;
            winCount50++;
        }
        else {
            _myMoney.mySpriteRenderer.sprite = sprite20;
            winCount20++;
        }


        //For YENI OLEN 2
        _rand = Random.value;

        // Second cell, using a fresh independent roll and the same thresholds.
        _myMoney = money2;
        if (_rand >= 0.90f) {
            _myMoney.mySpriteRenderer.sprite = sprite5k;
            winCount5k++;
        }
        else if (_rand >= 0.8) {
            _myMoney.mySpriteRenderer.sprite = sprite1k;
            winCount1k++;
        }
        else if (_rand >= 0.65f) {
            _myMoney.mySpriteRenderer.sprite = sprite500;
            winCount500++;
        }
        else if (_rand >= 0.45) {
            _myMoney.mySpriteRenderer.sprite = sprite100;
            winCount100++;
        }
        else if (_rand >= 0.20f) {
            _myMoney.mySpriteRenderer.sprite = sprite50;
            winCount50++;
        }
        else {
            _myMoney.mySpriteRenderer.sprite = sprite20;
            winCount20++;
        }



        //For YENI OLEN 3
        _rand = Random.value;

        // Third cell, rolled the same way. Each cell is independent, so tier counts of three or
        // more come purely from chance.
        _myMoney = money3;
        if (_rand >= 0.90f) {
            _myMoney.mySpriteRenderer.sprite = sprite5k;
            winCount5k++;
        }
        else if (_rand >= 0.8) {
            _myMoney.mySpriteRenderer.sprite = sprite1k;
            winCount1k++;
        }
        else if (_rand >= 0.65f) {
            _myMoney.mySpriteRenderer.sprite = sprite500;
            winCount500++;
        }
        else if (_rand >= 0.45) {
            _myMoney.mySpriteRenderer.sprite = sprite100;
            winCount100++;
        }
        else if (_rand >= 0.20f) {
            _myMoney.mySpriteRenderer.sprite = sprite50;
            winCount50++;
        }
        else {
            _myMoney.mySpriteRenderer.sprite = sprite20;
            winCount20++;
        }


        //For YENI OLEN 4
        _rand = Random.value;


        // Fourth cell, rolled the same way.
        _myMoney = money4;
        if (_rand >= 0.90f) {
            _myMoney.mySpriteRenderer.sprite = sprite5k;
            winCount5k++;
        }
        else if (_rand >= 0.8) {
            _myMoney.mySpriteRenderer.sprite = sprite1k;
            winCount1k++;
        }
        else if (_rand >= 0.65f) {
            _myMoney.mySpriteRenderer.sprite = sprite500;
            winCount500++;
        }
        else if (_rand >= 0.45) {
            _myMoney.mySpriteRenderer.sprite = sprite100;
            winCount100++;
        }
        else if (_rand >= 0.20f) {
            _myMoney.mySpriteRenderer.sprite = sprite50;
            winCount50++;
        }
        else {
            _myMoney.mySpriteRenderer.sprite = sprite20;
            winCount20++;
        }

        //For YENI OLEN 5


        _rand = Random.value;


        // Fifth cell, rolled the same way.
        _myMoney = money5;
        if (_rand >= 0.90f) {
            _myMoney.mySpriteRenderer.sprite = sprite5k;
            winCount5k++;
        }
        else if (_rand >= 0.8) {
            _myMoney.mySpriteRenderer.sprite = sprite1k;
            winCount1k++;
        }
        else if (_rand >= 0.65f) {
            _myMoney.mySpriteRenderer.sprite = sprite500;
            winCount500++;
        }
        else if (_rand >= 0.45) {
            _myMoney.mySpriteRenderer.sprite = sprite100;
            winCount100++;
        }
        else if (_rand >= 0.20f) {
            _myMoney.mySpriteRenderer.sprite = sprite50;
            winCount50++;
        }
        else {
            _myMoney.mySpriteRenderer.sprite = sprite20;
            winCount20++;
        }

        //For YENI OLEN 6

        _rand = Random.value;


        // Sixth and last cell. After this block the counters sum to six and stay fixed until
        // Update pays on full reveal.
        _myMoney = money6;
        if (_rand >= 0.90f) {
            _myMoney.mySpriteRenderer.sprite = sprite5k;
            winCount5k++;
        }
        else if (_rand >= 0.8) {
            _myMoney.mySpriteRenderer.sprite = sprite1k;
            winCount1k++;
        }
        else if (_rand >= 0.65f) {
            _myMoney.mySpriteRenderer.sprite = sprite500;
            winCount500++;
        }
        else if (_rand >= 0.45) {
            _myMoney.mySpriteRenderer.sprite = sprite100;
            winCount100++;
        }
        else if (_rand >= 0.20f) {
            _myMoney.mySpriteRenderer.sprite = sprite50;
            winCount50++;
        }
        else {
            _myMoney.mySpriteRenderer.sprite = sprite20;
            winCount20++;
        }
    }
}
