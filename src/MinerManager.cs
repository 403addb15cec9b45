/*
 * Tracks a coin-mining network. totalPower and connectedDevicesCount are raised and lowered in
 * pairs: IncludedBtn adds or removes the current computer, and AddMiner or DeleteMiner adds or
 * removes a fixed 2.2 per miner device. While totalPower is positive, Update adds mined coin to
 * PlayerPrefs "coinbtc" every frame and refreshes the counters. Start gives the player a
 * persistent random miner code. The code panel assigns a typed code to the BTCMiner that opened
 * it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MinerManager : MonoBehaviour
{
    public ComputerPanel computerPanel;
    public static MinerManager Instance;
    public int minerCode;
    public int connectedDevicesCount;

    /// <summary>
    /// Must only change through the paired add and remove calls, or the count and power drift
    /// apart.
    /// </summary>
    public float totalPower;
    public GameObject includedObj;
    public GameObject notIncludedObj;
    public bool thisComputerIncludedSystem;

    public Text devicesTxt;
    public Text totalPowerTxt;
    public Text minerCodeTxt;

    public GameObject pickaxeicon;
    Case myCase;
    /// <summary>
    /// Remembered from inclusion so removal subtracts exactly what was added, even if the case's
    /// parts changed since.
    /// </summary>
    public float myComputerPower;

    public TMP_InputField codeInput;
    public GameObject minerCodePanel;
    public BTCMiner currentMiner;
    /// <summary>
    /// Coin accrued but not yet reflected in the stored float balance.
    /// </summary>
    float minedCoin;

    public void IncludedBtn()
    {
        // A second press removes the stored contribution instead of recomputing it.
        if (thisComputerIncludedSystem)
        {
            totalPower -= myComputerPower;
            connectedDevicesCount -= 1;
        }
        else
        {
            myCase = computerPanel.currentTable._case.GetComponent<Case>();
            float displaymemoriresum = 0;
            // Empty card slots add nothing; the CPU is read without a null check.
            if (myCase.displayCard1 != null)
            {
                displaymemoriresum += myCase.displayCard1.displayCardGB;
            }
            if (myCase.displayCard2 != null)
            {
                displaymemoriresum += myCase.displayCard2.displayCardGB;
            }


            // Example: a 3.6 GHz CPU with two 8 GB cards gives 1.8 + 16 × 0.25 = 5.8.
            myComputerPower = (myCase.cpu.ghz * 0.5f) + (displaymemoriresum * 0.25f);
            totalPower += myComputerPower;

            connectedDevicesCount += 1;
        }

        thisComputerIncludedSystem = !thisComputerIncludedSystem;
    }



    // Update is called once per frame
    void Update()
    {
        if (thisComputerIncludedSystem)
        {
            includedObj.SetActive(true);
            notIncludedObj.SetActive(false);
        }
        else
        {
            includedObj.SetActive(false);
            notIncludedObj.SetActive(true);
        }

        minerCodeTxt.text = minerCode.ToString();
        devicesTxt.text = connectedDevicesCount.ToString();
        totalPowerTxt.text = totalPower.ToString("F1");
        if (totalPower > 0)
        {
            pickaxeicon.SetActive(true);
            // Example: totalPower 5.8 at 60 frames a second adds about 5.8 × 0.0167 × 0.00001 ≈
            // 0.00000097 per frame.
            minedCoin += totalPower * Time.deltaTime * 0.00001f;
            float _coin = PlayerPrefs.GetFloat("coinbtc");
            PlayerPrefs.SetFloat("coinbtc", _coin + minedCoin);
            // Subtracts only what the stored float actually gained. With a large balance, float
            // rounding can swallow a tiny increment; the remainder stays here and is added again
            // until it is big enough to register.
            minedCoin -= PlayerPrefs.GetFloat("coinbtc") - _coin;
        }
        else
            pickaxeicon.SetActive(false);
    }

    private void Start()
    {
        // An unset key reads 0, so first run stores a code from 1000 to 9998 (the int upper bound
        // is excluded). Later sessions reuse it until PlayerPrefs is wiped.
        if (PlayerPrefs.GetInt("minercode") <= 1)
        {
            PlayerPrefs.SetInt("minercode", Random.Range(1000, 9999));
        }

        minerCode = PlayerPrefs.GetInt("minercode");

    }

    public void AddMiner()
    {
        totalPower += 2.2f;
        connectedDevicesCount += 1;
    }

    public void DeleteMiner()
    {
        totalPower -= 2.2f;
        connectedDevicesCount -= 1;
    }

    public void OpenMinerPanel(BTCMiner _currentMiner)
    {
        currentMiner = _currentMiner;

        // A miner with its fan open runs its own interaction once before the panel appears.
        if (currentMiner.openFan)
        {
            currentMiner.MinerInteract();
        }

        minerCodePanel.SetActive(true);
    }

    public void CloseMinerCodePanel()
    {
        if (codeInput.text.Length >= 1)
        {
            // int.Parse throws on text that is not a whole number or is out of int range; the
            // panel then stays open and the player stays frozen.
            currentMiner.minerCode = int.Parse(codeInput.text);
            PlayerController.Instance.freezed = false;
            minerCodePanel.SetActive(false);
        }
        else
        {
            // Empty input shows a 1.5 second warning in the stored language; an unknown key shows
            // none.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You must enter a defined code", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("您必须输入定义的代码", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Vous devez entrer un code défini", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie müssen einen definierten Code eingeben", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("Debes ingresar un código definido", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você deve inserir um código definido", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("定義されたコードを入力する必要があります", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Musisz wprowadzić zdefiniowany kod", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Вы должны ввести определенный код", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Tanımlanmış bir kod girmelisiniz", 1.5f);
            }
        }
    }

    private void Awake()
    {
        // Set in Awake so other components can use Instance from their own Start onward.
        Instance = this;
    }
}
