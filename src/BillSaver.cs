/*
 * Stores one bill in PlayerPrefs under keys ending in billNumber and rebuilds it through
 * BillManager on load; DeleteSaveData blanks the stored name, which makes later Load calls skip
 * rebuilding.
 */
using UnityEngine;

public class BillSaver : MonoBehaviour
{
    /// <summary>
    /// Suffix for every key, so billNumber 3 reads and writes "billName3".
    /// </summary>
    public int billNumber;

    public string billNameSave;
    public float billPriceSave;
    public int dueDateSave;

    public Bills myBill;
    public void Save()
    {
        if(myBill != null)
        {
            billNameSave= myBill.billName;
            billPriceSave = myBill.billPrice;
            dueDateSave = myBill.dueDate;

            PlayerPrefs.SetString("billName"+billNumber, myBill.billName);
            PlayerPrefs.SetFloat("billPrice"+billNumber, myBill.billPrice);
            PlayerPrefs.SetInt("billDueDat"+billNumber, myBill.dueDate);
        }
    }
    public void Load()
    {
        billNameSave = PlayerPrefs.GetString("billName"+billNumber);
        billPriceSave = PlayerPrefs.GetFloat("billPrice"+billNumber);
        dueDateSave = PlayerPrefs.GetInt("billDueDat"+billNumber);

        // An empty name means nothing saved; price and due date keys stay set after deletion.
        if(!string.IsNullOrEmpty(billNameSave))
        {
            myBill = BillManager.Instance.GenerateBill(billNameSave, billPriceSave, dueDateSave, this);
        }
    }

    public void DeleteSaveData()
    {
        PlayerPrefs.SetString("billName"+billNumber, string.Empty);
        myBill = null;
    }
}
