/*
 * Drives a hover panel that follows the mouse and turns a durability slider value into a condition
 * label in the player's language. Every frame, Update moves clothHoverObj to the cursor plus an
 * offset. It then picks one of eight bands from durabilitySlider.value and writes that band's text
 * for the language saved in PlayerPrefs under the key language. ResetHover empties every text
 * field and hides the panel. Instance exposes the copy that woke up most recently.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodHoverManager : MonoBehaviour
{
    /// <summary>
    /// This panel is moved with the cursor each frame and hidden by ResetHover; nothing in this
    /// file shows it again, so other code has to activate it before it is visible.
    /// </summary>
    public GameObject clothHoverObj;

    /// <summary>
    /// The name, calorie, happiness and food-point texts are never written in this file, only
    /// blanked by ResetHover, so their content comes from the code that fills them.
    /// </summary>
    public Text ItemName;
    public Text caloriesPoint;
    public Text happinessPoint;
    public Text dirtyInfoTxt;
    public Text foodPoint;

    /// <summary>
    /// Its value is the only input to the label; higher values read as worse condition, from Very
    /// Fresh below 10 up to Looks disgusting at 90 or more.
    /// </summary>
    public Slider durabilitySlider;

    /// <summary>
    /// Offsets in screen pixels between the cursor and the panel; e.g. the mouse at (400, 300) with
    /// offsets 20 and -30 puts the panel at (420, 270).
    /// </summary>
    public float offSetX;
    public float offSetY;
    /// <summary>
    /// Assigned in Awake, so other scripts can rely on it from Start onward; a second copy in the
    /// scene replaces the first.
    /// </summary>
    public static FoodHoverManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        // Input.mousePosition is in screen pixels with z always 0, so this placement suits a panel
        // on a screen-space overlay canvas.
        clothHoverObj.transform.position = new Vector3(Input.mousePosition.x + offSetX, Input.mousePosition.y + offSetY,
            Input.mousePosition.z);

        // Bands are tested from the top down and share their end points, so a value on a boundary
        // goes to the higher band: 90 gives Looks disgusting, 80 Started to rot, 65 Started to
        // stink.
        if (durabilitySlider.value >= 90)
        {
            // Each language check is a separate if; a saved language outside these ten matches
            // none and leaves the previous text in place, the same in every band.
            if (PlayerPrefs.GetString("language") == "english")
            {
                dirtyInfoTxt.text = "Looks disgusting";
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                dirtyInfoTxt.text = "看起来很恶心";
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                dirtyInfoTxt.text = "Ça a l'air dégoûtant";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                dirtyInfoTxt.text = "Sieht ekelhaft aus";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                dirtyInfoTxt.text = "Se ve asqueroso";
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                dirtyInfoTxt.text = "Parece nojento";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                dirtyInfoTxt.text = "嫌だ";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                dirtyInfoTxt.text = "Wygląda obrzydliwie";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                dirtyInfoTxt.text = "Выглядит отвратительно";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                dirtyInfoTxt.text = "İğrenç görünüyor";
            }
        }
        else if (durabilitySlider.value <= 90 && durabilitySlider.value >= 80)
        {
            // This branch is reached only below 90, so it covers 80 up to but not including 90;
            // e.g. a value of 85 lands here.
            if (PlayerPrefs.GetString("language") == "english")
            {
                dirtyInfoTxt.text = "Started to rot";
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                dirtyInfoTxt.text = "开始腐烂";
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                dirtyInfoTxt.text = "Commencé à pourrir";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                dirtyInfoTxt.text = "Begann zu faulen";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                dirtyInfoTxt.text = "Comenzó a pudrirse";
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                dirtyInfoTxt.text = "Começou a apodrecer";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                dirtyInfoTxt.text = "腐敗し始めた";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                dirtyInfoTxt.text = "Zaczął gnić";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                dirtyInfoTxt.text = "Начал гнить";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                dirtyInfoTxt.text = "Çürümeye başladı";
            }
        }
        else if (durabilitySlider.value <= 80 && durabilitySlider.value >= 65)
        {
            // Covers 65 up to but not including 80, since 80 was taken by the band above; a slider
            // at 70 shows Started to stink.
            if (PlayerPrefs.GetString("language") == "english")
            {
                dirtyInfoTxt.text = "Started to stink";
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                dirtyInfoTxt.text = "开始发臭";
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                dirtyInfoTxt.text = "Commencé à puer";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                dirtyInfoTxt.text = "Begann zu stinken";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                dirtyInfoTxt.text = "Comenzó a oler mal";
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                dirtyInfoTxt.text = "Começou a cheirar mal";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                dirtyInfoTxt.text = "臭い始めた";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                dirtyInfoTxt.text = "Zaczęło śmierdzieć";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                dirtyInfoTxt.text = "Начал вонять";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                dirtyInfoTxt.text = "Kokuşmaya başladı";
            }
        }
        else if (durabilitySlider.value <= 65 && durabilitySlider.value >= 50)
        {
            // Covers 50 up to but not including 65; 50 itself lands here rather than in the band
            // below.
            if (PlayerPrefs.GetString("language") == "english")
            {
                dirtyInfoTxt.text = "Needs to be eat";
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                dirtyInfoTxt.text = "需要吃饭";
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                dirtyInfoTxt.text = "Doit être mangé";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                dirtyInfoTxt.text = "Muss gegessen werden";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                dirtyInfoTxt.text = "Necesita ser comido";
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                dirtyInfoTxt.text = "Precisa comer";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                dirtyInfoTxt.text = "食べる必要がある";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                dirtyInfoTxt.text = "Musi być zjedzony";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                dirtyInfoTxt.text = "Нужно кушать";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                dirtyInfoTxt.text = "Artık yenmesi lazım";
            }
        }
        else if (durabilitySlider.value <= 50 && durabilitySlider.value >= 30)
        {
            // Covers 30 up to but not including 50; because the bands share end points they leave
            // no gaps, so a fractional value such as 49.9 still lands here.
            if (PlayerPrefs.GetString("language") == "english")
            {
                dirtyInfoTxt.text = "Smells a little dirty";
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                dirtyInfoTxt.text = "闻起来有点脏";
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                dirtyInfoTxt.text = "Ça sent un peu sale";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                dirtyInfoTxt.text = "Riecht etwas schmutzig";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                dirtyInfoTxt.text = "Huele un poco sucio";
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                dirtyInfoTxt.text = "Cheira um pouco sujo";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                dirtyInfoTxt.text = "少し汚れている";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                dirtyInfoTxt.text = "Pachnie trochę brudno";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                dirtyInfoTxt.text = "Пахнет немного грязно";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                dirtyInfoTxt.text = "Biraz kirli kokuyor";
            }
        }
        else if (durabilitySlider.value <= 30 && durabilitySlider.value >= 15)
        {
            // Covers 15 up to but not including 30; e.g. a value of 20 lands here.
            if (PlayerPrefs.GetString("language") == "english")
            {
                dirtyInfoTxt.text = "A little dirty";
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                dirtyInfoTxt.text = "有点脏";
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                dirtyInfoTxt.text = "Un peu sale";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                dirtyInfoTxt.text = "Ein bisschen dreckig";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                dirtyInfoTxt.text = "Un poco sucio";
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                dirtyInfoTxt.text = "Um pouco sujo";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                dirtyInfoTxt.text = "少し汚れている";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                dirtyInfoTxt.text = "Trochę brudny";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                dirtyInfoTxt.text = "Немного грязный";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                dirtyInfoTxt.text = "Biraz kirli";
            }
        }
        else if (durabilitySlider.value <= 15 && durabilitySlider.value >= 10)
        {
            // Covers 10 up to but not including 15; 10 itself lands here, not in Very Fresh.
            if (PlayerPrefs.GetString("language") == "english")
            {
                dirtyInfoTxt.text = "Fresh";
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                dirtyInfoTxt.text = "新鲜";
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                dirtyInfoTxt.text = "Frais";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                dirtyInfoTxt.text = "Frisch";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                dirtyInfoTxt.text = "Fresco";
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                dirtyInfoTxt.text = "Fresco";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                dirtyInfoTxt.text = "新鮮な";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                dirtyInfoTxt.text = "Świeży";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                dirtyInfoTxt.text = "пресная";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                dirtyInfoTxt.text = "Taze";
            }
        }
        else if (durabilitySlider.value <= 10)
        {
            // Every value under 10 ends here, including any negative value, so the chain sets the
            // label for any matched language whatever the slider reads.
            if (PlayerPrefs.GetString("language") == "english")
            {
                dirtyInfoTxt.text = "Very Fresh";
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                dirtyInfoTxt.text = "很新鲜";
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                dirtyInfoTxt.text = "Très frais";
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                dirtyInfoTxt.text = "Sehr frisch";
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                dirtyInfoTxt.text = "Muy fresco";
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                dirtyInfoTxt.text = "Muito fresco";
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                dirtyInfoTxt.text = "とても新鮮";
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                dirtyInfoTxt.text = "Bardzo świeże";
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                dirtyInfoTxt.text = "Очень свежий";
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                dirtyInfoTxt.text = "Çok taze";
            }
        }
    }


    public void ResetHover()
    {
        // Blanks all five texts and hides the panel; the slider keeps its value.
        ItemName.text = string.Empty;
        caloriesPoint.text = string.Empty;
        happinessPoint.text = string.Empty;
        // If Update keeps running, it writes this label again on its next frame whenever the saved
        // language matches.
        dirtyInfoTxt.text = string.Empty;
        clothHoverObj.SetActive(false);
        foodPoint.text = string.Empty;
    }
}
