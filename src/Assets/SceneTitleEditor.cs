/*
 * Editor helper that rebuilds localization components on a fixed set of TextMeshPro labels. The
 * NaughtyAttributes Button attribute shows Set as an inspector button. For every text, Set removes
 * any existing LanguageTextMeshPro, then attaches a new one filled with ten translations if the
 * text is exactly one of four known labels.
 */
using NaughtyAttributes;
using TMPro;
using UnityEngine;

public class SceneTitleEditor : MonoBehaviour
{

    public TMP_Text[] alltexts;

    [Button("Set")]
    public void Set()
    {
        foreach (TMP_Text t in alltexts)
        {
            // Removing first keeps repeated runs from stacking components, and it means a text
            // that matches none of the labels ends up with no component; DestroyImmediate removes
            // it at once, which edit-mode use requires.
            if (t.gameObject.GetComponent<LanguageTextMeshPro>() != null)
            {
                DestroyImmediate(t.gameObject.GetComponent<LanguageTextMeshPro>());
            }

            // Matching is exact and case-sensitive on the current text, so a label reading
            // Default, or one already shown in another language, is left without a component.
            if(t.text=="DEFAULT")
            {
                LanguageTextMeshPro ltx = t.gameObject.AddComponent<LanguageTextMeshPro>();
                // Links the new component to the text it was added to; each label branch does the
                // same.
                ltx.txt = t;
                ltx.english = "DEFAULT";
                ltx.chinese = "默认";
                ltx.french = "DÉFAUT";
                ltx.german = "STANDARD";
                ltx.spanish = "DEFECTO";
                ltx.portuguese = "PADRÃO";
                ltx.japanese = "デフォルト";
                ltx.polish = "DOMYŚLNA";
                ltx.russian = "ДЕФОЛТ";
                ltx.turkish = "VARSAYILAN";
            }

            if (t.text == "FREE")
            {
                LanguageTextMeshPro ltx = t.gameObject.AddComponent<LanguageTextMeshPro>();
                ltx.txt = t;
                ltx.english = "FREE";
                ltx.chinese = "自由";
                ltx.french = "LIBRE";
                ltx.german = "FREI";
                ltx.spanish = "GRATIS";
                ltx.portuguese = "LIVRE";
                ltx.japanese = "自由";
                ltx.polish = "WOLNY";
                ltx.russian = "СВОБОДНО";
                ltx.turkish = "SERBEST";
            }

            if (t.text == "REBEL")
            {
                LanguageTextMeshPro ltx = t.gameObject.AddComponent<LanguageTextMeshPro>();
                ltx.txt = t;
                ltx.english = "REBEL";
                ltx.chinese = "反叛";
                ltx.french = "REBELLE";
                ltx.german = "REBELLIN";
                ltx.spanish = "REBELDE";
                ltx.portuguese = "REBELDE";
                ltx.japanese = "反逆";
                ltx.polish = "BUNTOWNIK";
                ltx.russian = "БУНТАРЬ";
                ltx.turkish = "İSYANCI";
            }
            if (t.text == "COLORS")
            {
                LanguageTextMeshPro ltx = t.gameObject.AddComponent<LanguageTextMeshPro>();
                ltx.txt = t;
                ltx.english = "COLORS";
                ltx.chinese = "颜色";
                ltx.french = "COULEURS";
                ltx.german = "FARBEN";
                ltx.spanish = "COLORES";
                ltx.portuguese = "CORES";
                ltx.japanese = "色";
                ltx.polish = "ZABARWIENIE";
                ltx.russian = "ЦВЕТА";
                ltx.turkish = "RENKLER";
            }
        }
    }
}
