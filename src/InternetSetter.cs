/*
 * When the player enters this trigger, it sets the current house number. If the net bill price is
 * below 1, it also replaces the internet speeds with this location's values. Entering house 1
 * completes quest 3.
 */
using UnityEngine;

public class InternetSetter : MonoBehaviour
{
    public float setConnectionDownloadSpeed;
    public float setConnectionUploadSpeed;
    public int homeNumber;
    public FastNetPage fastNetPage;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (fastNetPage.NetBillPrice<1)
            {
                InternetManager.Instance.currentDownloadSpeed = setConnectionDownloadSpeed;
                InternetManager.Instance.currenUploadSpeed = setConnectionUploadSpeed;
            }  
            HouseNumber.Instance.houseNumber = homeNumber;
            if (homeNumber==1)
            {
                QuestManager.Instance.CompleteQuest(3);
            }
        }
    }
}
