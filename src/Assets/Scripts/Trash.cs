/*
 * Fills one trash container's slot array with items at Start or from the inspector Set button, and
 * plays its open and close sounds through AudioManager at half volume.
 */
using UnityEngine;
using NaughtyAttributes;

public class Trash : MonoBehaviour
{
    public int trashNumber; //döpingeç için numara

    public Item[] trashItems; //içindekiler

    public Item shit; //içine konulacak maddler
    public Item[] randomItems; //içine konulacak maddler

    void Start()
    {
        SetItem();
    }

    [Button("Set")]
    public void SetItem()
    {
        for (int i = 0; i < trashItems.Length; i++)
        {
            // Integer Range(0,100) gives 0..99, so this branch runs 40% of the time and the inner
            // test passes for 51..99, 49%. A slot gets a random item about 19.6% of the time;
            // otherwise it gets shit.
            if (UnityEngine.Random.Range(0, 100) >= 60)
            {
                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    trashItems[i] = randomItems[UnityEngine.Random.Range(0, randomItems.Length)];
                }
                else
                {
                    trashItems[i] = shit;
                }
            }
            else
            {
                trashItems[i] = shit;
            }
        }
    }

    public void OpenSfx()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.openTrash, 0.5f);
    }

    public void CloseSfx()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.closeTrash, 0.5f);
    }
}
