/*
 * Drives one row of the downloads list for a single game. SetValues fills in the icon, name and
 * size, the player picks disk "c" or "d" with the two selection buttons, and DownloadBtn checks
 * that disk's free space in DownloadsPanel's case before starting. The disk's used space is
 * reserved at start, not at completion. While startDownload is set, Update advances the progress
 * slider at a rate tied to InternetManager's current download speed; on reaching the game's size
 * it marks the game complete, saves that in PlayerPrefs and asks the library to refresh. Every
 * warning is chosen from the PlayerPrefs "language" value, and a value outside the ten handled
 * languages shows nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Download : MonoBehaviour
{
    /// <summary>
    /// Game data this row shows; it also holds the complete and downloading objects that are
    /// toggled when the download finishes.
    /// </summary>
    public Games myGames;
    public Image gameIcon;
    public Text gameNameTxt;
    public Slider downloadSlider;
    public Text totalGbText;
    public Text valueTxt;
    public GameObject completedObj;
    public GameObject downloadBtn;
    public GameObject selectedHdd1Icon;
    public GameObject selectedHdd2Icon;
    /// <summary>
    /// "c" for the first disk, "d" for the second, or empty when nothing is chosen; only the two
    /// selection buttons set it, and DownloadBtn reads it.
    /// </summary>
    [HideInInspector]
    public string selectedHdd;

    /// <summary>
    /// Drives the progress loop in Update: DownloadBtn sets it after reserving space, and Update
    /// clears it when the slider reaches the game's size.
    /// </summary>
    public bool startDownload;

    /// <summary>
    /// Free space computed by DownloadBtn; it is only recomputed while the matching drive exists,
    /// otherwise the field keeps its previous value, 0 at first.
    /// </summary>
    float hdd1FreeSpace;
    float hdd2FreeSpace;

    /// <summary>
    /// Clears the disk choice each time the row is enabled, so a reopened row must have a disk
    /// picked again before DownloadBtn will start.
    /// </summary>
    private void OnEnable()
    {
        selectedHdd = string.Empty;
    }

    /// <summary>
    /// Starts the download only if a disk is chosen and has room for the whole game; otherwise it
    /// shows a warning and changes nothing.
    /// </summary>
    public void DownloadBtn()
    {
        if (selectedHdd == "c" || selectedHdd == "d")
        {
            // Free space is capacity minus space already counted as used: a 250 GB drive with 180
            // used leaves 70.
            if (DownloadsPanel.Instance.myCase.ssd1 != null)
            {
                hdd1FreeSpace = DownloadsPanel.Instance.myCase.ssd1.hddCapacity - DownloadsPanel.Instance.myCase.hdd1CurrentCapacity;
            }
            if (DownloadsPanel.Instance.myCase.ssd2 != null)
            {
                hdd2FreeSpace = DownloadsPanel.Instance.myCase.ssd2.hddCapacity - DownloadsPanel.Instance.myCase.hdd2CurrentCapacity;
            }

            if (selectedHdd == "c")
            {
                // A game exactly the size of the free space is accepted: a 70 GB game fits in 70
                // GB free.
                if (myGames.gameGB <= hdd1FreeSpace)
                {
                    startDownload = true;

                    // Hiding the button means this row cannot be started a second time while its
                    // download runs.
                    downloadBtn.SetActive(false);
                    downloadSlider.gameObject.SetActive(true);

                    // The slider runs from 0 to the game's size, so its value reads directly as GB
                    // downloaded, which Update copies into valueTxt.
                    downloadSlider.maxValue = myGames.gameGB;
                    downloadSlider.value = 0;

                    // Counts the game's size as used right away, so a second download started
                    // before this one ends sees the reduced free space, and DownloadsPanel shows
                    // it at once.
                    DownloadsPanel.Instance.myCase.hdd1CurrentCapacity = DownloadsPanel.Instance.myCase.hdd1CurrentCapacity + myGames.gameGB;
                }
                else
                {
                    // Not enough room: warns in the stored language and leaves the disk's used
                    // space unchanged.
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        WarningTipManager.Instance.ShowWarning("No free space on selected disk", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        WarningTipManager.Instance.ShowWarning("所选磁盘上没有可用空间", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "french")
                    {
                        WarningTipManager.Instance.ShowWarning("Pas d'espace libre sur le disque sélectionné", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        WarningTipManager.Instance.ShowWarning("Kein freier Speicherplatz auf der ausgewählten Festplatte", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        WarningTipManager.Instance.ShowWarning("No hay espacio libre en el disco seleccionado", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        WarningTipManager.Instance.ShowWarning("Não há espaço livre no disco selecionado", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        WarningTipManager.Instance.ShowWarning("選択したディスクに空き容量がありません", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        WarningTipManager.Instance.ShowWarning("Brak wolnego miejsca na wybranym dysku", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        WarningTipManager.Instance.ShowWarning("Нет свободного места на выбранном диске", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        WarningTipManager.Instance.ShowWarning("Seçili diskte boş alan yok", 1.5f);
                    }
                }
            }
            else if (selectedHdd == "d")
            {
                // Same check as for "c", against the second drive's free space and its own
                // used-space counter.
                if (myGames.gameGB <= hdd2FreeSpace)
                {
                    startDownload = true;

                    downloadBtn.SetActive(false);
                    downloadSlider.gameObject.SetActive(true);

                    downloadSlider.maxValue = myGames.gameGB;
                    downloadSlider.value = 0;

                    DownloadsPanel.Instance.myCase.hdd2CurrentCapacity = DownloadsPanel.Instance.myCase.hdd2CurrentCapacity + myGames.gameGB;
                }
                else
                {
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        WarningTipManager.Instance.ShowWarning("No free space on selected disk", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        WarningTipManager.Instance.ShowWarning("所选磁盘上没有可用空间", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "french")
                    {
                        WarningTipManager.Instance.ShowWarning("Pas d'espace libre sur le disque sélectionné", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        WarningTipManager.Instance.ShowWarning("Kein freier Speicherplatz auf der ausgewählten Festplatte", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        WarningTipManager.Instance.ShowWarning("No hay espacio libre en el disco seleccionado", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        WarningTipManager.Instance.ShowWarning("Não há espaço livre no disco selecionado", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        WarningTipManager.Instance.ShowWarning("選択したディスクに空き容量がありません", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        WarningTipManager.Instance.ShowWarning("Brak wolnego miejsca na wybranym dysku", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        WarningTipManager.Instance.ShowWarning("Нет свободного места на выбранном диске", 1.5f);
                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        WarningTipManager.Instance.ShowWarning("Seçili diskte boş alan yok", 1.5f);
                    }
                }
            }
        }
        else
        {
            // No disk chosen, meaning the selection is empty or anything other than "c" or "d":
            // warns instead of starting.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You must choose the disk to install", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("“您必须选择要安装的磁盘", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Vous devez choisir le disque à installer", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie müssen die zu installierende Festplatte auswählen", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("Debes elegir el disco para instalar", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você deve escolher o disco para instalar", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("インストールするディスクを選択する必要があります", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Musisz wybrać dysk do zainstalowania", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Вы должны выбрать диск для установки", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kurulacak diski seçmelisiniz", 1.5f);
            }
        }
    }

    /// <summary>
    /// Copies the game's icon, name and size into the row, e.g. gameGB 50 shows "50GB"; myGames
    /// must be assigned before this runs.
    /// </summary>
    public void SetValues()
    {
        gameIcon.sprite = myGames.gameSprite;
        gameNameTxt.text = myGames.gameName;
        totalGbText.text = myGames.gameGB.ToString() + "GB";
    }

    void Update()
    {
        if(startDownload)
        {
            // Adds deltaTime × speed × 0.5 × 0.05, which is 0.025 GB per second per unit of
            // download speed. At speed 100 that is 2.5 GB a second, so a 50 GB game takes 20
            // seconds. A Unity Slider clamps its value to maxValue, so the last step lands exactly
            // on the game's size.
            downloadSlider.value = downloadSlider.value + Time.deltaTime * (InternetManager.Instance.currentDownloadSpeed * 0.5f) * 0.05f;
            valueTxt.text = downloadSlider.value.ToString("F1") + "GB";

            // Because of that clamp, the value reaches maxValue exactly and this fires on the
            // frame the download completes.
            if(downloadSlider.value >= downloadSlider.maxValue)
            {
                // Cleared first so the completion steps below run only once.
                startDownload = false;

                myGames.complete.SetActive(true);
                myGames.downloading.SetActive(false);

                // Swaps the progress slider for the completed marker in this row.
                completedObj.gameObject.SetActive(true);
                downloadSlider.gameObject.SetActive(false);

                // Saves a marker string under the game's name as the key; any reader of this key
                // must compare against this exact string.
                PlayerPrefs.SetString(myGames.gameName, "copleted");

                // Refreshes the library list so the finished game shows up there.
                DownloadsPanel.Instance.library.CheckGamesList();
            }
        }
    }

    /// <summary>
    /// Selects the first disk only while DownloadsPanel shows its info, which happens only while
    /// the case has a first drive; otherwise it warns and keeps any previous selection.
    /// </summary>
    public void SelectedHdd1Btn()
    {
        if(DownloadsPanel.Instance.disk1Info.activeInHierarchy == true)
        {
            selectedHdd1Icon.SetActive(true);
            selectedHdd2Icon.SetActive(false);

            selectedHdd = "c";
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("No connected hardware found", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("找不到连接的硬件", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Aucun matériel connecté trouvé", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Keine angeschlossene Hardware gefunden", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No se encontró hardware conectado", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Nenhum hardware conectado encontrado", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("接続されたハードウェアが見つかりません", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie znaleziono podłączonego sprzętu", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Подключенное оборудование не найдено", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Bağlı donanım bulunamadı", 1.5f);
            }
        }
    }

    /// <summary>
    /// Mirrors SelectedHdd1Btn for the second drive, tagging the choice "d" and switching which
    /// selection icon is lit.
    /// </summary>
    public void SelectedHdd2Btn()
    {
        if (DownloadsPanel.Instance.disk2Info.activeInHierarchy == true)
        {
            selectedHdd1Icon.SetActive(false);
            selectedHdd2Icon.SetActive(true);

            selectedHdd = "d";
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("No connected hardware found", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("找不到连接的硬件", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Aucun matériel connecté trouvé", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Keine angeschlossene Hardware gefunden", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No se encontró hardware conectado", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Nenhum hardware conectado encontrado", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("接続されたハードウェアが見つかりません", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie znaleziono podłączonego sprzętu", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Подключенное оборудование не найдено", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Bağlı donanım bulunamadı", 1.5f);
            }
        }
    }
}
