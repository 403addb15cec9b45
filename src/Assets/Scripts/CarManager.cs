/*
 * Saves the car's position, yaw and fuel under fixed PlayerPrefs keys and restores them, reached
 * through the Instance set in Awake. Loading sets only the Y rotation, so pitch and roll become
 * zero, and keys never saved read as 0, leaving the car at the origin with no fuel.
 */
using UnityEngine;

public class CarManager : MonoBehaviour
{
    public static CarManager Instance;

    public RearWheelDrive rearWheelDrive;

    private void Awake()
    {
        Instance = this;
    }

    public void SaveCars()
    {
        PlayerPrefs.SetFloat("carPosX", rearWheelDrive.transform.position.x);
        PlayerPrefs.SetFloat("carPosY", rearWheelDrive.transform.position.y);
        PlayerPrefs.SetFloat("carPosZ", rearWheelDrive.transform.position.z);
        PlayerPrefs.SetFloat("carRotY", rearWheelDrive.transform.eulerAngles.y);
        PlayerPrefs.SetFloat("carFuel", rearWheelDrive.fuel);
    }

    public void LoadCars()
    {
        rearWheelDrive.transform.position = new Vector3(PlayerPrefs.GetFloat("carPosX"), PlayerPrefs.GetFloat("carPosY"), PlayerPrefs.GetFloat("carPosZ"));
        rearWheelDrive.transform.eulerAngles = new Vector3(0, PlayerPrefs.GetFloat("carRotY"), 0);
        rearWheelDrive.fuel = PlayerPrefs.GetFloat("carFuel");
    }
}
