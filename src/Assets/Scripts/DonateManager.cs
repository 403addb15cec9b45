/*
 * Keeps the on-screen feed of donation and subscription entries. Each new entry is instantiated
 * from a prefab under a parent transform, filled in through its DonateOrSub component, and
 * appended to DonateLists. The list is trimmed from the front, so after any spawn call it holds at
 * most 29 entries. GenerateDonate is the real entry path: it adjusts the donated amount with a
 * once-per-reset surprise boost and a bonus tier chosen from the stream's live viewer count, while
 * TestDonationOrSub makes a sample entry. Entries leave one at a time through
 * DonateOrSub.ReadButton via the static Instance, or all at once through ClearButton, and
 * SleepClear re-arms the surprise boost.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DonateManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last DonateManager to wake is the one every DonateOrSub entry
    /// talks to when it removes itself.
    /// </summary>
    public static DonateManager Instance;

    public Transform donateParent;
    /// <summary>
    /// Prefab for every feed entry; it must carry a DonateOrSub component, since each spawn path
    /// calls GetComponent&lt;DonateOrSub&gt;() on the new copy.
    /// </summary>
    public GameObject Obj;

    /// <summary>
    /// Live entries in creation order with the oldest at index 0, which is the one the trim after
    /// each spawn destroys.
    /// </summary>
    public List<GameObject> DonateLists;

    public GameObject noDonateObj;
    public Toggle soundAlertToggle;

    public AudioSource computerSource;
    public AudioClip alertClip;
    public GameObject streamLapObj, donateInfoObj;
    public StreamManager streamManager;

    /// <summary>
    /// Starts armed; once a surprise boost fires it stays off until SleepClear sets it back to
    /// true.
    /// </summary>
    bool dailySupriseDonate = true;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs every frame, so the empty-feed placeholder follows any add or remove without the
    /// callers having to update it.
    /// </summary>
    void Update()
    {
        if (DonateLists.Count >= 1)
        {
            noDonateObj.SetActive(false);
        }
        else
        {
            noDonateObj.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys every listed entry's GameObject and then empties the list; with an empty list it
    /// does nothing.
    /// </summary>
    public void ClearButton()
    {
        if(DonateLists.Count >= 1)
        {
            foreach (GameObject donateObj in DonateLists)
            {
                Destroy(donateObj);
            }
            DonateLists.Clear();
        }        
    }

    /// <summary>
    /// Destroys and unlists one entry, the one passed in by its own read button; an object not in
    /// the list is left alone.
    /// </summary>
    public void ClearButton(GameObject _deletedDonate)
    {
        foreach (GameObject donateObj in DonateLists)
        {
            // The break right after Remove ends the foreach before its enumerator moves on,
            // because advancing past a List changed mid-enumeration would throw.
            if (donateObj == _deletedDonate)
            {
                Destroy(donateObj);
                DonateLists.Remove(_deletedDonate);
                break;
            }
        }
    }

/// <summary>
/// Spawns a sample entry named "John", split 50/50 between a subscription and a donation of a
/// random 0–100 amount; unlike GenerateDonate it changes no totals and adds no bonuses.
/// </summary>
public void TestDonationOrSub()
    {
        // Random.value lies in [0, 1], so values above 0.5 take the subscription branch.
        if(Random.value > 0.5f)
        {
            //SUB
            GameObject newDonateObj = Instantiate(Obj, donateParent.transform.position, Quaternion.identity, donateParent);
            // Instantiate with Quaternion.identity sets the world rotation, so the local rotation
            // is zeroed here to line the entry up with a parent that may itself be rotated.
            newDonateObj.transform.localEulerAngles = new Vector3(0, 0, 0);

            newDonateObj.GetComponent<DonateOrSub>().SetSub("John");

            DonateLists.Add(newDonateObj);
        }
        else
        {
            GameObject newDonateObj = Instantiate(Obj, donateParent.transform.position, Quaternion.identity, donateParent);
            newDonateObj.transform.localEulerAngles = new Vector3(0, 0, 0);

            // Picks the sample message from the stored language; if the value matches none of
            // these ten, SetDonate is not called and the entry keeps the prefab's own text.
            if(PlayerPrefs.GetString("language") == "english")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "Hello i am robo john. This a test donations", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "你好，我是约翰·约翰。 这个测试捐款", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "Bonjour, je suis Robo John. C'est un test de dons", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "Hallo, ich bin Robo John. Dies ist eine Testspende", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "Hola, soy Robo John. Esta es una prueba de donaciones", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "Olá, sou robo john. Este é um teste de doações", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "こんにちは、ロボ・ジョンです。 これはテスト寄付です", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "Witam, jestem robo john. To darowizny testowe", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "Привет, я Робо Джон. Это тестовые пожертвования", Random.Range(0f, 100f));
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                newDonateObj.GetComponent<DonateOrSub>().SetDonate("John", "Merhaba ben robo john. Bu bir test bağışıdır.", Random.Range(0f, 100f));
            }
            DonateLists.Add(newDonateObj);
        }

        // Plays the alert whenever the toggle is on, without the streamLapObj check that
        // GenerateDonate applies.
        if (soundAlertToggle.isOn)
        {
            computerSource.PlayOneShot(alertClip, 0.1f);
        }

        // Runs after the add: with 29 entries, the add makes 30, which drops the oldest and leaves
        // 29 again.
        if (DonateLists.Count >= 30)
        {
            Destroy(DonateLists[0]);
            DonateLists.RemoveAt(0);
        }
    }

    /// <summary>
    /// Adds a real entry. A subscription increments BlenderShowAds.Instance.totalSubs, while a
    /// donation has its price adjusted, is displayed, and has its final amount added to the
    /// persisted "totaldonates" total.
    /// </summary>
    public void GenerateDonate(bool isSub, string name, string content, float price)
    {
        if (isSub)
        {
            //SUB
            GameObject newDonateObj = Instantiate(Obj, donateParent.transform.position, Quaternion.identity, donateParent);
            newDonateObj.transform.localEulerAngles = new Vector3(0, 0, 0);

            newDonateObj.GetComponent<DonateOrSub>().SetSub(name);

            BlenderShowAds.Instance.totalSubs++;
            DonateLists.Add(newDonateObj);
        }
        else
        {
            GameObject newDonateObj = Instantiate(Obj, donateParent.transform.position, Quaternion.identity, donateParent);
            newDonateObj.transform.localEulerAngles = new Vector3(0, 0, 0);

            // Surprise boost: while armed, each donation has a 30% chance (Random.value above 0.7)
            // to fire it and disarm it. The price is scaled by a float from 1.5 to 3, and if the
            // result is still under 15 it is replaced by a whole number from 15 to 29, because the
            // int overload of Random.Range excludes its max. Example: 4 × 2 = 8 is under 15, so it
            // becomes something like 22.
            if(dailySupriseDonate)
            {
                if (Random.value > 0.7f)
                {
                    dailySupriseDonate = false;
                    price *= Random.Range(1.5f, 3);

                    if(price < 15)
                    {
                        price = Random.Range(15, 30);
                    }
                    print("SUPRISE DONATE IS COME");
                }
            }

            // Viewer bonus, rolled once: above 0.9 (10%) gives the largest add, 0.7–0.9 (20%) the
            // middle, 0.5–0.7 (20%) the smallest, and the remaining 50% adds nothing. Integer
            // Random.Range excludes its max, so under 50 viewers the adds are 1–4, 1–2 and exactly
            // 1; higher tiers widen these ranges.
            if(streamManager.liveViewerCount < 50)
            {
                float chance = Random.value;

                if (chance > 0.9f)
                {
                    price = price + Random.Range(1, 5);
                }
                else if (chance > 0.7f)
                {
                    price = price + Random.Range(1, 3);
                }
                else if (chance > 0.5f)
                {
                    price = price + Random.Range(1, 2);
                }
            }
            else if (streamManager.liveViewerCount < 200)
            {
                float chance = Random.value;

                if (chance > 0.9f)
                {
                    price = price + Random.Range(1, 8);
                }
                else if (chance > 0.7f)
                {
                    price = price + Random.Range(1, 3);
                }
                else if (chance > 0.5f)
                {
                    price = price + Random.Range(1, 2);
                }
            }
            else if (streamManager.liveViewerCount < 500)
            {
                float chance = Random.value;

                if (chance > 0.9f)
                {
                    price = price + Random.Range(1, 10);
                }
                else if (chance > 0.7f)
                {
                    price = price + Random.Range(1, 5);
                }
                else if (chance > 0.5f)
                {
                    price = price + Random.Range(1, 3);
                }
            }
            else if (streamManager.liveViewerCount < 1500)
            {
                float chance = Random.value;

                if (chance > 0.9f)
                {
                    price = price + Random.Range(1, 10);
                }
                else if (chance > 0.7f)
                {
                    price = price + Random.Range(1, 8);
                }
                else if (chance > 0.5f)
                {
                    price = price + Random.Range(1, 3);
                }
            }
            else if (streamManager.liveViewerCount < 3000)
            {
                float chance = Random.value;

                if (chance > 0.9f)
                {
                    price = price + Random.Range(1, 10);
                }
                else if (chance > 0.7f)
                {
                    price = price + Random.Range(1, 8);
                }
                else if (chance > 0.5f)
                {
                    price = price + Random.Range(1, 5);
                }
            }
            else
            {
                float chance = Random.value;

                if (chance > 0.9f)
                {
                    price = price + Random.Range(1, 12);
                }
                else if (chance > 0.7f)
                {
                    price = price + Random.Range(1, 9);
                }
                else if (chance > 0.5f)
                {
                    price = price + Random.Range(1, 6);
                }
            }
            // Always adds exactly 1, since Random.Range(1, 2) on ints can only return 1. Example:
            // 10 at 120 viewers with chance 0.95 might gain 4, then 1 here, giving 15, shown as
            // "$15.0".
            price = price + Random.Range(1, 2);

            newDonateObj.GetComponent<DonateOrSub>().SetDonate(name, content, price);

            // A missing key reads as 0, so the first donation starts the persisted running total
            // at its own amount.
            PlayerPrefs.SetFloat("totaldonates", PlayerPrefs.GetFloat("totaldonates") + price);

            DonateLists.Add(newDonateObj);
        }

        // The alert needs both the toggle and a visible streamLapObj; when streamLapObj is hidden,
        // the block below plays its own sound instead, so the two never both play.
        if (soundAlertToggle.isOn && streamLapObj.activeInHierarchy == true)
        {
            computerSource.PlayOneShot(alertClip, 0.1f);
        }

        if (DonateLists.Count >= 30)
        {
            Destroy(DonateLists[0]);
            DonateLists.RemoveAt(0);
        }

        // With streamLapObj hidden, shows donateInfoObj and plays AudioManager's donation sound
        // whatever the sound toggle says.
        if(streamLapObj.activeInHierarchy == false)
        {
            donateInfoObj.SetActive(true);
            AudioManager.Instance.PlaySound(AudioManager.Instance.donateComeSfx, 0.1f, 0f);
        }
    }

    /// <summary>
    /// Re-arms the surprise boost so later donations can trigger it again.
    /// </summary>
    public void SleepClear()
    {
        dailySupriseDonate = true;
    }
}
