using UnityEngine;

public class AIContoller : MonoBehaviour
{
    public static AIContoller manager;

    public Transform[] cars;
    public Transform[] carStartPositions;

    private void Awake()
    {
        manager = this;
    }

    // Each new day the traffic cars start again from their start positions.
    public void DailiyCarReset()
    {
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].position = carStartPositions[i].position;
            cars[i].rotation = carStartPositions[i].rotation;
        }
    }
}
