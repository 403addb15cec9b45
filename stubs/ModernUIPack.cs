// Stands in for the Modern UI Pack asset (Michsky): the dropdown and progress bar keep their values and draw nothing.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Michsky.UI.ModernUIPack
{
    public class CustomDropdown : MonoBehaviour
    {
        public List<Item> dropdownItems = new List<Item>();
        public Image selectedImage;
        public TextMeshProUGUI selectedText;
        public int selectedItemIndex;

        [Serializable]
        public class Item
        {
            public string itemName = "";
            public Sprite itemIcon;
        }
    }

    public class ProgressBar : MonoBehaviour
    {
    }
}
