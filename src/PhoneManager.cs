/*
 * Spawns phone messages as children of messageSpawnPos, opens the alarm panel, and plays the
 * computer click sound for phone buttons. Awake sets Instance.
 */
using UnityEngine;

public class PhoneManager : MonoBehaviour
{
    public static PhoneManager Instance;
    public GameObject messageObj;
    public Transform messageSpawnPos;
    public GameObject alarmPanel;

    void Awake()
    {
        Instance = this;
    }

    public void GeneratePhoneMessage(string senderName, string content)
    {
        GameObject message = Instantiate(messageObj, messageSpawnPos.position, Quaternion.identity, messageSpawnPos);
        // Zeroes the local rotation so the message lines up with its parent's frame, whatever the
        // parent's own rotation.
        message.transform.localEulerAngles = new Vector3(0, 0, 0);
        message.GetComponent<Message>().SetMessage(senderName, content);
    }

    public void OpenAlarm()
    {
        alarmPanel.SetActive(true);
    }

    public void PhoneButtonClick()
    {
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }
}
