using UnityEngine;

public class HouseHotDegree : MonoBehaviour
{
    public float houseDegree;

    // Walking into the house makes it the one whose temperature the climate, PC, miners and fans change.
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            WorldClimateManager.Instance.currentHouseHotDegree = this;
        }
    }

    public void SaveDegree()
    {
        PlayerPrefs.SetFloat(transform.name + "housedegree", houseDegree);
    }

    public void LoadDegree()
    {
        houseDegree = PlayerPrefs.GetFloat(transform.name + "housedegree");
    }
}
