/*
 * Holds an order's item list, its price and count texts, and a completion flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Orders : MonoBehaviour
{
    public List<Item> orderList;
    public Text priceTxt;
    public Text orderCountTxt;
    public bool orderCompleted;
}
