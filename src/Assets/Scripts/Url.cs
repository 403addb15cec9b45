/*
 * Component that only stores a url string, with no behaviour of its own.
 */
using UnityEngine;
using TMPro;

public class Url : MonoBehaviour
{
    public string url;
}
