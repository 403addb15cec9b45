/*
 * Drives an ATM withdrawal screen whose balances live in PlayerPrefs floats: bankmoney and
 * cardmoney are the sources, and money is the wallet. The chosen source is recorded only by which
 * of bankWithdrawObj or creditCartOpenObj is active, and the two selection methods set it. Every
 * frame Update redraws the balances, reads the slider amount, computes the commission and limits
 * the slider to the selected balance. Approve then moves funds using the amount and commission
 * from the latest Update. Warnings are picked by the language PlayerPrefs string and shown through
 * WarningTipManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class AtmPanel : MonoBehaviour {

    public Text accountMoneyTxt;
    public Text creditcartMoneyTxt;
    public Text currentWithdrawMoneyTxt;
    public GameObject bankWithdrawObj;
    public GameObject creditCartOpenObj;
    public Slider withdrawSlider;
    public Text commisionAmountTxt;
    public Text totalQuatityTxt;
    public Text valletTxt;

    /// <summary>
    /// Whole-dollar amount and fee, computed in Update and read by Approve, so they reflect the
    /// last frame.
    /// </summary>
    int withdrawValue;
    int commisionValue;
    void Update() {
        // Source balances are floored for display, while the wallet shows one decimal.
        accountMoneyTxt.text = "$" + Mathf.Floor(PlayerPrefs.GetFloat("bankmoney")).ToString("F0");
        creditcartMoneyTxt.text = "$" + Mathf.Floor(PlayerPrefs.GetFloat("cardmoney")).ToString("F0");
        valletTxt.text = "$" + PlayerPrefs.GetFloat("money").ToString("F1"); 
        // The cast truncates a fractional slider value; for example, 37.8 becomes 37.
        withdrawValue = (int)withdrawSlider.value;
        currentWithdrawMoneyTxt.text = "$" + withdrawValue.ToString();

        // The fee is a flat 2 plus 0.9% for card or 0.5% otherwise, truncated. For 1000, card
        // gives 2 + 9 = 11 and bank gives 2 + 5 = 7. For 150 by card, 1.35 truncates to 1, giving
        // 3. The bank rate also applies when no source is selected.
        if (creditCartOpenObj.activeInHierarchy){
            commisionValue = 2 + (int)(withdrawSlider.value * 0.009); 
        }
        else{
            commisionValue = 2 + (int)(withdrawSlider.value * 0.005);
        }
        commisionAmountTxt.text = commisionValue.ToString();
        int total = withdrawValue + commisionValue;
        totalQuatityTxt.text = "$" + total;


        // The slider range follows the selected balance. At 2000 or more it is 5 to 2000. Below
        // that, the maximum is the balance itself and the minimum is 3, or 0 when the balance is
        // under 5. With 1200 the range is 3 to 1200; with 4 it is 0 to 4. The fee above used the
        // slider value read before these limits change in this frame.
        if (creditCartOpenObj.activeInHierarchy){
            if (PlayerPrefs.GetFloat("cardmoney") >= 2000){
                withdrawSlider.maxValue = 2000;
                withdrawSlider.minValue = 5;
            }
            else{
                withdrawSlider.maxValue = PlayerPrefs.GetFloat("cardmoney");
                if(PlayerPrefs.GetFloat("cardmoney") >= 5)
                    withdrawSlider.minValue = 3;
                else
                    withdrawSlider.minValue = 0;
            }
        }



        // Same limits for the bank balance. With no source active, neither block runs and the
        // slider keeps its last range.
        if (bankWithdrawObj.activeInHierarchy){
            if (PlayerPrefs.GetFloat("bankmoney") >= 2000){
                withdrawSlider.maxValue = 2000;
                withdrawSlider.minValue = 5;
            }
            else{
                withdrawSlider.maxValue = PlayerPrefs.GetFloat("bankmoney");
                if (PlayerPrefs.GetFloat("bankmoney") >= 5)
                    withdrawSlider.minValue = 3;
                else
                    withdrawSlider.minValue = 0;
            }
        }
    }

    /// <summary>
    /// The two selection methods keep the objects mutually exclusive, which is how the rest of the
    /// class tells which source was chosen.
    /// </summary>
    public void BankWithdrawSelected(){
        bankWithdrawObj.SetActive(true);
        creditCartOpenObj.SetActive(false);
    }

    public void CreditCartWithdrawSelected(){
        bankWithdrawObj.SetActive(false);
        creditCartOpenObj.SetActive(true);
    }

    /// <summary>
    /// Takes withdrawValue plus commission from the chosen balance and credits only withdrawValue
    /// to the wallet; for example, 100 from the bank costs 102 and adds 100. The check is
    /// greater-or-equal, so a balance exactly equal to the total is accepted.
    /// </summary>
    public void Approve(){
        if(bankWithdrawObj.activeInHierarchy || creditCartOpenObj.activeInHierarchy){
            if (bankWithdrawObj.activeInHierarchy){
                if (PlayerPrefs.GetFloat("bankmoney") >= (withdrawValue + commisionValue)){
                    PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") - (withdrawValue + commisionValue));
                    PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + withdrawValue);
                    // Deactivating both objects ends the selection. Because creditCartOpenObj is
                    // now inactive, the card block below does not also run in this call.
                    bankWithdrawObj.SetActive(false);
                    creditCartOpenObj.SetActive(false);
                }
                else{
                    // If language holds none of the ten listed values, no warning appears.
                    if (PlayerPrefs.GetString("language") == "english") {
                        WarningTipManager.Instance.ShowWarning("Insufficient funds", 1.5f);
                    } else if (PlayerPrefs.GetString("language") == "chinese") {
                        WarningTipManager.Instance.ShowWarning("不充足的资金", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "french") {
                        WarningTipManager.Instance.ShowWarning("Fonds insuffisants", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "german") {
                        WarningTipManager.Instance.ShowWarning("Unzureichende Mittel", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish") {
                        WarningTipManager.Instance.ShowWarning("Fondos insuficientes", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese") {
                        WarningTipManager.Instance.ShowWarning("Fundos insuficientes", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "japanese") {
                        WarningTipManager.Instance.ShowWarning("残高不足", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "polish") {
                        WarningTipManager.Instance.ShowWarning("Niewystarczające środki", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "russian") {
                        WarningTipManager.Instance.ShowWarning("Недостаточно средств", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "turkish") {
                        WarningTipManager.Instance.ShowWarning("Yetersiz bakiye", 1.5f);
                    }
                }
            }
            // The card path mirrors the bank path, using cardmoney instead.
            if (creditCartOpenObj.activeInHierarchy){
                if (PlayerPrefs.GetFloat("cardmoney") >= (withdrawValue + commisionValue)){
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - (withdrawValue + commisionValue));
                    PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + withdrawValue);
                    bankWithdrawObj.SetActive(false);
                    creditCartOpenObj.SetActive(false);
                }
                else{
                    if (PlayerPrefs.GetString("language") == "english") {
                        WarningTipManager.Instance.ShowWarning("Insufficient funds", 1.5f);
                    } else if (PlayerPrefs.GetString("language") == "chinese") {
                        WarningTipManager.Instance.ShowWarning("不充足的资金", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "french") {
                        WarningTipManager.Instance.ShowWarning("Fonds insuffisants", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "german") {
                        WarningTipManager.Instance.ShowWarning("Unzureichende Mittel", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish") {
                        WarningTipManager.Instance.ShowWarning("Fondos insuficientes", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese") {
                        WarningTipManager.Instance.ShowWarning("Fundos insuficientes", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "japanese") {
                        WarningTipManager.Instance.ShowWarning("残高不足", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "polish") {
                        WarningTipManager.Instance.ShowWarning("Niewystarczające środki", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "russian") {
                        WarningTipManager.Instance.ShowWarning("Недостаточно средств", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "turkish") {
                        WarningTipManager.Instance.ShowWarning("Yetersiz bakiye", 1.5f);
                    }
                }
            }
        }
        else{
            // No source is selected, so no balance changes and the user is asked to pick an
            // account.
            if (PlayerPrefs.GetString("language") == "english") {
                WarningTipManager.Instance.ShowWarning("Please select the account to withdraw money", 1.5f);
            } else if (PlayerPrefs.GetString("language") == "chinese") {
                WarningTipManager.Instance.ShowWarning("请选择提款账户", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french") {
                WarningTipManager.Instance.ShowWarning("Veuillez sélectionner le compte pour retirer de l'argent", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german") {
                WarningTipManager.Instance.ShowWarning("Bitte wählen Sie das Konto aus, um Geld abzuheben", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish") {
                WarningTipManager.Instance.ShowWarning("Seleccione la cuenta para retirar dinero", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese") {
                WarningTipManager.Instance.ShowWarning("Selecione a conta para retirar dinheiro", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese") {
                WarningTipManager.Instance.ShowWarning("出金する口座を選択してください", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish") {
                WarningTipManager.Instance.ShowWarning("Wybierz konto, na które chcesz wypłacić pieniądze", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian") {
                WarningTipManager.Instance.ShowWarning("Пожалуйста, выберите счет для вывода денег", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish") {
                WarningTipManager.Instance.ShowWarning("Lütfen para çekeceğiniz hesabı seçin", 1.5f);
            }
        }
    }

    /// <summary>
    /// Shows the same select-an-account warning when neither source is active, and changes no
    /// state.
    /// </summary>
    public void OnSliderClicked(){
        if(bankWithdrawObj.activeInHierarchy == false && creditCartOpenObj.activeInHierarchy == false){
            if (PlayerPrefs.GetString("language") == "english") {
                WarningTipManager.Instance.ShowWarning("Please select the account to withdraw money", 1.5f);
            } else if (PlayerPrefs.GetString("language") == "chinese") {
                WarningTipManager.Instance.ShowWarning("请选择提款账户", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french") {
                WarningTipManager.Instance.ShowWarning("Veuillez sélectionner le compte pour retirer de l'argent", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german") {
                WarningTipManager.Instance.ShowWarning("Bitte wählen Sie das Konto aus, um Geld abzuheben", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish") {
                WarningTipManager.Instance.ShowWarning("Seleccione la cuenta para retirar dinero", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese") {
                WarningTipManager.Instance.ShowWarning("Selecione a conta para retirar dinheiro", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese") {
                WarningTipManager.Instance.ShowWarning("出金する口座を選択してください", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish") {
                WarningTipManager.Instance.ShowWarning("Wybierz konto, na które chcesz wypłacić pieniądze", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian") {
                WarningTipManager.Instance.ShowWarning("Пожалуйста, выберите счет для вывода денег", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish") {
                WarningTipManager.Instance.ShowWarning("Lütfen para çekeceğiniz hesabı seçin", 1.5f);
            }
        }
    }
}
