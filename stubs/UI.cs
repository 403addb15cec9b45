// Stands in for UnityEngine.UI (uGUI): the UI components hold the values set on them and draw nothing.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        float m_FillAmount = 1;

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    /// <summary>
    /// This stub has no onClick event, so nothing can subscribe to a click, unlike uGUI's Button.
    /// </summary>
    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Slider : Selectable
    {
        float m_MinValue = 0;
        float m_MaxValue = 1;
        float m_Value;

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; this.value = m_Value; }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; this.value = m_Value; }
        }

        // Clamped to [minValue, maxValue], as in Unity.
        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition;
    }

    public class InputField : Selectable
    {
        public string text = "";
        public bool isFocused;
    }

    public class Dropdown : Selectable
    {
        public int value;
        public List<string> options = new List<string>();

        public void AddOptions(List<string> options)
        {
            this.options.AddRange(options);
        }

        public void ClearOptions()
        {
            options.Clear();
            value = 0;
        }

        /// <summary>
        /// Does nothing here. uGUI's Dropdown updates its caption to show the selected option.
        /// </summary>
        public void RefreshShownValue()
        {
        }
    }

    public class LayoutGroup : UIBehaviour
    {
    }

    public class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
