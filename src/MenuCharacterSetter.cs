/*
 * Fires the animator's "setidle" trigger once, 1.5 seconds after Start.
 */
using UnityEngine;

public class MenuCharacterSetter : MonoBehaviour
{    

    void Start()
    {
        Invoke("set", 1.5f);
    }

    void set()
    {
        GetComponent<Animator>().SetTrigger("setidle");
    }
}
