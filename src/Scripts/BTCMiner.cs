/*
 * Drives a miner object's on/off state. Every frame, Update shows the fans, code screen and start
 * or stop text to match openFan, while MinerInteract flips openFan, registers with MinerManager
 * and adjusts the house temperature. The state and minerCode are saved in PlayerPrefs under keys
 * prefixed by the object's name, so that name must be the same at save and load.
 */
using UnityEngine;
using UnityEngine.UI;

public class BTCMiner : MonoBehaviour
{
    public BtCanRotate fan1;

    public BtCanRotate fan2;

    public GameObject codeScreen;

    public bool openFan;

    public GameObject startingTxt;

    public GameObject stopTxt;

    public Text minerCodeTxt;
    public int minerCode;

    void Start()
    {
        // The check runs 0.1 s after Start, so it reads Parts.builded as it stands at that point.
        Invoke(nameof(CheckItemStatus),0.1f);
    }

    void CheckItemStatus()
    {
        if (!GetComponent<Parts>().builded)
        {
            // An unbuilt miner gets a name with a random 1 to 99998 suffix, which gives its
            // PlayerPrefs keys their own prefix.
            transform.name = "BtcMiner" + Random.Range(1, 99999);
        }
    }

    private void Update()
    {
        minerCodeTxt.text = minerCode.ToString();
        if (openFan)
        {
            fan1.openFan = true;
            fan2.openFan = true;
            codeScreen.SetActive(true);
            startingTxt.SetActive(true);
            stopTxt.SetActive(false);
        }
        else
        {
            fan1.openFan = false;
            fan2.openFan = false;
            codeScreen.SetActive(false);
            stopTxt.SetActive(true);
            startingTxt.SetActive(false);
        }
    }

    public void SaveBtcStatus()
    {
        PlayerPrefs.SetInt(transform.name+ "btcminercode", minerCode);
        if (openFan)
        {
            // Stored as 10 for on and 0 for off; LoadBtcStatus treats any value of 1 or more as
            // on.
            PlayerPrefs.SetInt(transform.name+ "btcfanstatus", 10);
        }
        else
        {
            PlayerPrefs.SetInt(transform.name+ "btcfanstatus", 0);
        }
            
    }

    public void LoadBtcStatus()
    {
        minerCode = PlayerPrefs.GetInt(transform.name+ "btcminercode");
        if (PlayerPrefs.GetInt(transform.name+"btcfanstatus") >=1)
        {
            // Turns the miner on through MinerInteract, which toggles, so this expects openFan to
            // be false before loading.
            MinerInteract();
        }
    }

    public void MinerInteract()
    {
        openFan = !openFan;
        if(openFan)
        {
            // Only a miner whose code equals MinerManager's code is added or removed there, while
            // the house temperature moves by 1 for any miner.
            if (minerCode == MinerManager.Instance.minerCode)
            {
                MinerManager.Instance.AddMiner();
            }

            if(WorldClimateManager.Instance.currentHouseHotDegree !=null)
            {
                WorldClimateManager.Instance.currentHouseHotDegree.houseDegree += 1;
            }
        }
        else
        {
            if (minerCode == MinerManager.Instance.minerCode)
            {
                MinerManager.Instance.DeleteMiner();
            }
            if (WorldClimateManager.Instance.currentHouseHotDegree != null)
            {
                WorldClimateManager.Instance.currentHouseHotDegree.houseDegree -= 1;
            }
        }

    }

}
