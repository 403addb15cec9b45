/*
 * On start, gives every Streames entry a distinct random StreamerPerson, then reorders the entries
 * among parentTransform's children by viewers, highest first, and sums totalViewers. The sort
 * compares neighbouring children of parentTransform, so those children must carry Streames
 * components. Inspector buttons run either step on demand.
 */
using System.Collections.Generic;
using UnityEngine;
using NaughtyAttributes;
using UnityEngine.UI;

public class Streams : MonoBehaviour
{
    public List<Streames> streamList;
    public StreamerPerson[] streamerPersons;
    public GameObject parentTransform;
    public Sprite[] streamShortImages;

    public int totalViewers;

    private void Start()
    {
        SetStreamerList();
        ListedHighViewerToLow();
    }

    [Button("Set StreamerList")]
    public void SetStreamerList()
    {
        // Clears earlier listing marks so each call picks from every person.
        foreach (StreamerPerson item in streamerPersons)
        {
            item.isListed = false;
        }
        foreach (Streames item in streamList)
        {
            StreamerPerson _person;
            // Retries until an unlisted person comes up; this needs at least as many
            // StreamerPersons as list entries, or no unlisted person remains to be found.
            do
            {
                _person = streamerPersons[Random.Range(0, streamerPersons.Length)];
            }
            while (_person.isListed);
            _person.isListed = true;
            // The sprite is rolled independently for each entry, so two entries may share an
            // image.
            _person.streamSprite = streamShortImages[Random.Range(0, streamShortImages.Length)];
            item.SetStreamer(_person);
        }
    }

    [Button("Set HighToLowList")]
    public void ListedHighViewerToLow()
    {
        // Ten passes of neighbour swaps: each entry moves up while it has more viewers than the
        // one above, or down while it has fewer than the one below.
        for (int a = 0; a < 10; a++)
        {
            foreach (Streames item in streamList)
            {
                int _index = item.transform.GetSiblingIndex();
                if (_index > 0 || _index < 50)
                {
                    // Entries at index 0 or 49 are not moved by this check and shift only when a
                    // neighbour moves past them; the bounds keep _index - 1 and _index + 1 valid
                    // with 50 children.
                    if (_index > 0 && _index < 49)
                    {
                        // Because of the break after it, this body runs once per outer entry.
                        foreach (Streames item2 in streamList)
                        {

                            {
                                while (_index > 0 && _index < 49)
                                {
                                    // Example: 300 viewers at index 5 with 250 above moves the
                                    // entry to index 4, then it is checked against index 3.
                                    if (item.viewers > parentTransform.transform.GetChild(_index - 1).GetComponent<Streames>().viewers)
                                    {
                                        item.transform.SetSiblingIndex(_index - 1);
                                        _index -= 1;
                                    }
                                    else if (item.viewers < parentTransform.transform.GetChild(_index + 1).GetComponent<Streames>().viewers)
                                    {
                                        item.transform.SetSiblingIndex(_index + 1);
                                        _index += 1;
                                    }
                                    else
                                        break;
                                }
                            }
                            break;
                        }
                    }

                }
            }
        }
        // The sum does not depend on the order, so recomputing it after sorting gives the same
        // total.
        totalViewers = 0;
        foreach (Streames item in streamList)
        {
            totalViewers += item.viewers;
        }
    }

   
}
[System.Serializable]
public class StreamerPerson
{
    public string _streamerName;
    public Sprite streamSprite;
    public int minViewer, maxViewer;
    public bool isListed;
}
