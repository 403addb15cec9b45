/*
 * Drives a minigame shown on an in-game computer, moving from a fader screen to a loading bar to
 * the game view. StartMitcherGame opens the loading panel. Update then fills the bar, and at 100
 * it switches to the game area and sets the view's frame rate from the case behind the player's
 * active monitor. QuitMitcherGame and ReviveButton hand scene resets to MitcherManager. The sound
 * methods play effects through the computer's audio source.
 */
using UnityEngine;
using UnityEngine.UI;
public class TheMitcher : MonoBehaviour
{
    public GameObject mitcherFader;
    public GameObject mitcherLoadingPanel;
    public GameObject rawImage;
    public Slider loadingSlider;
    /// <summary>
    /// Loading progress from 0 to 100; reset each time the object is enabled.
    /// </summary>
    public float loadingCount;
    public GameObject TheMitcherGameArea;
    public MitcherManager mitcherManager;
    public Text moneyTxt;
    public GameObject deadPanel;

    public AudioSource computerSource;

    public AudioClip mitcheropeningtheme;
    public AudioClip mitcherExitTheme;
    public AudioSource menuSong;

    public AudioClip[] enemyHits;
    public AudioClip[] mitcherHits;
    public AudioClip potion;
    public AudioClip swordWhoosh;

    public GameObject black;
    public ManuelCameraRenderer manualCameraRenderir;

    /// <summary>
    /// Runs each time the screen object is enabled, so every visit starts at the fader with an
    /// empty bar and the opening theme.
    /// </summary>
    private void OnEnable()
    {
        loadingCount = 0;
        mitcherFader.SetActive(true);
        mitcherLoadingPanel.SetActive(false);
        rawImage.SetActive(false);
        computerSource.PlayOneShot(mitcheropeningtheme, 1f);
        menuSong.enabled = true;
    }

    public void MitcherGetHitSfx()
    {
        // Random.Range with ints excludes the upper bound, so any picked index is valid. The clip
        // array must not be empty, here and in EnemyHitSfx.
        computerSource.PlayOneShot(mitcherHits[UnityEngine.Random.Range(0, mitcherHits.Length)], 0.7f);
    }

    public void EnemyHitSfx()
    {
        computerSource.PlayOneShot(enemyHits[UnityEngine.Random.Range(0, enemyHits.Length)], 0.7f);

    }
    public void MitcherPotionSfx()
    {
        computerSource.PlayOneShot(potion, 0.7f);

    }

    public void MitcherSwordSwooshSfx()
    {
        computerSource.PlayOneShot(swordWhoosh, 0.7f);

    }

    void Update()
    {
        // The card balance is read from PlayerPrefs every frame and shown with one decimal.
        moneyTxt.text = "$" + PlayerPrefs.GetFloat("cardmoney").ToString("F1");
        loadingSlider.value = loadingCount;

        // Loading advances only while the panel is up and the game view is not yet shown. At 4 per
        // second, reaching 100 takes about 25 seconds.
        if (!rawImage.activeInHierarchy && mitcherLoadingPanel.activeInHierarchy)
        {
            loadingCount += Time.deltaTime * 4;

            if (loadingCount >= 100)
            {
                mitcherLoadingPanel.SetActive(false);
                TheMitcherGameArea.SetActive(true);
                rawImage.SetActive(true);
                menuSong.enabled = false;
                // The case value is refreshed before it is read and then multiplied by 13 for the
                // renderer's fps; a case value of 4 gives 52.
                PlayerController.Instance.playerRay._currentActiveMonitor._table._case.GetComponent<Case>().SetCaseValue();
                manualCameraRenderir.fps = PlayerController.Instance.playerRay._currentActiveMonitor._table._case.GetComponent<Case>().caseValue*13;


            }
        }

        // The black object follows the game view's visibility on every frame.
        if (rawImage.activeInHierarchy)
        {
            black.SetActive(true);
        }
        else
        {
            black.SetActive(false);

        }

    }

    public void StartMitcherGame()
    {
        mitcherLoadingPanel.SetActive(true);
    }

    public void QuitMitcherGame()
    {
        // The scene is reset only when leaving a running game with a living player; with health at
        // 0 or below, no reset happens here.
        if(TheMitcherGameArea.activeInHierarchy)
        {
            if(mitcherManager.mitcherPlayer.health>0)
            {
                mitcherManager.MitcherSceneReset();
            }

        }

        mitcherFader.SetActive(false);
        mitcherLoadingPanel.SetActive(false);
        rawImage.SetActive(false);
        TheMitcherGameArea.SetActive(false);
    }

    public void ReviveButton()
    {
        // A revive costs 2 from the card balance. With less, a warning shows for 2 seconds and
        // nothing else changes.
        if(PlayerPrefs.GetFloat("cardmoney")>=2)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 2);
            mitcherManager.MitcherSceneReset();
            deadPanel.SetActive(false);
        }
        else
        {
            // The warning text is picked by an exact match on the saved language; an unlisted
            // language shows no warning.
            if(PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough money on credit card", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);

            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);

            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);

            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);

            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);

            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);

            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli para yok", 2f);

            }
        }
    }
}
