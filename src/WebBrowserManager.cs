/*
 * Simulates loading pages in an in-game browser. OpenWebPage hides every panel, shows a loading
 * page and starts a slider that Update fills at a rate set by InternetManager's download speed.
 * When the slider reaches 99, the chosen page is shown, brought to the front and its Url text
 * displayed. BackPage reopens the previous page at double speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WebBrowserManager : MonoBehaviour
{
    public GameObject[] webPanels;
    public static WebBrowserManager Instance;
    public Text url;
    public GameObject loadingPage;
    public Slider loadingSlider;
    public GameObject openedPage;
    public GameObject lastOpenedPage;

    /// <summary>
    /// True while a page is loading; Update advances the slider only then.
    /// </summary>
    bool pageOpenTime;

    public float internetBoost = 1f;

    private void Awake()
    {
        Instance = this;
    }
    public void OpenWebPage(GameObject webPage)
    {
        internetBoost = 1f;

        if (openedPage != null)
        {
            // Opening the page that is already open does nothing but play the click sound.
            if (webPage.name != openedPage.name)
            {
                loadingSlider.gameObject.SetActive(true);
                loadingSlider.value = 0;

                lastOpenedPage = openedPage;

                openedPage = webPage;

                pageOpenTime = true;

                foreach (GameObject _webPage in webPanels)
                {
                    _webPage.SetActive(false);
                }
                loadingPage.SetActive(true);

                StartCoroutine(SetUrl(openedPage.GetComponent<Url>().url));
            }
        }
        else
        {
            loadingSlider.gameObject.SetActive(true);
            loadingSlider.value = 0;

            // On a first open, the previous page is set to the page itself.
            lastOpenedPage = webPage;

            openedPage = webPage;

            pageOpenTime = true;

            foreach (GameObject _webPage in webPanels)
            {
                _webPage.SetActive(false);
            }
            loadingPage.SetActive(true);

            StartCoroutine(SetUrl(openedPage.GetComponent<Url>().url));
        }

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f, 0);
    }

    public void BackPage()
    {
        if(lastOpenedPage != null)
        {
            // Clearing openedPage makes OpenWebPage take its first-open branch. The boost is set
            // after that call because OpenWebPage resets it to 1.
            openedPage = null;
            OpenWebPage(lastOpenedPage);
            lastOpenedPage = null;

            internetBoost = 2f;
        }

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f, 0);
    }

    /// <summary>
    /// Shows the address after one second; Update writes the same address again when loading ends.
    /// </summary>
    IEnumerator SetUrl(string _url)
    {
        yield return new WaitForSeconds(1f);
        url.text = _url;
    }

    void Update()
    {
        if (pageOpenTime)
        {
            if (loadingSlider.value < 99f)
            {
                // With download speed 5 and boost 1, the slider gains 20 per second and reaches 99
                // from 0 in about 5 seconds; a boost of 2 halves that time.
                loadingSlider.value += Time.deltaTime * InternetManager.Instance.currentDownloadSpeed * 4f * internetBoost;
            }
            else
            {
                url.text = openedPage.GetComponent<Url>().url;
                loadingPage.SetActive(false);
                openedPage.SetActive(true);

                openedPage.transform.SetAsLastSibling();

                loadingSlider.gameObject.SetActive(false);
                pageOpenTime = false;
            }
        }
    }
}
