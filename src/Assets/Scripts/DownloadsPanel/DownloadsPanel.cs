/*
 * Shows the two disks of the selected case with their used and total space. Check must run first:
 * it takes the case from the ComputerPanel's current table, and until then myCase is null and
 * Update does nothing. Download rows read myCase and the disk info objects through Instance, which
 * is set on every OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class DownloadsPanel : MonoBehaviour
{
    public GameObject disk1Info;
    public GameObject disk2Info;

    public Text disk1Capacity;
    public Text disk2Capacity;

    public static DownloadsPanel Instance;
    public ComputerPanel computerPanel;

    public SteamLibrary library;

    Table currentTable;
    public Case myCase;

    void OnEnable()
    {
        Instance = this;
    }

    public void Check()
    {
        currentTable = computerPanel.currentTable;
        // Assumes currentTable and its _case are set; the Case component found here is the one
        // Download rows reserve space on.
        myCase = currentTable._case.GetComponent<Case>();
    }

    void Update()
    {
        if(myCase != null)
        {
            if(myCase.ssd1 != null)
            {
                disk1Info.SetActive(true);
                // Shows used/total, e.g. "30/250GB"; space reserved by a download that has only
                // started already counts as used.
                disk1Capacity.text = myCase.hdd1CurrentCapacity + "/" + myCase.ssd1.hddCapacity + "GB";
            }
            else
            {
                disk1Info.SetActive(false);
            }

            if (myCase.ssd2 != null)
            {
                disk2Info.SetActive(true);
                disk2Capacity.text = myCase.hdd2CurrentCapacity + "/" + myCase.ssd2.hddCapacity + "GB";
            }
            else
            {
                disk2Info.SetActive(false);
            }
        }
    }
}
