// Stands in for TextMesh Pro (TMPro): text components that hold their text and draw nothing.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        /// <summary>
        /// This is a field here, whereas TMPro has a property.
        /// </summary>
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_InputField : Selectable
    {
        public string text = "";
    }
}
