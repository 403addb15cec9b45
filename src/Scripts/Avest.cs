/*
 * Simulates scanning the selected drives of the current computer case for viruses and shows the
 * progress in the UI. Each frame, Update redraws the counters and advances virusSlider while
 * startScan is set. It also keeps at most one VirusProcess coroutine running, which every 5 to 10
 * seconds rolls how many viruses from totalvirusCount are found and how many of those are cleared.
 * When the slider reaches totalGb the scan ends and the cleared count is subtracted from the
 * total. SelectedHdd1 and SelectedHdd2 pick drives by toggling marker objects, StartScan resets
 * the counters, and the total is kept in PlayerPrefs under "totalviruscount".
 */
using UnityEngine;
using NaughtyAttributes;
using UnityEngine.UI;
using System.Collections;

public class Avest : MonoBehaviour
{




    /// <summary>
    /// Pool of viruses present. Found counts are capped at it, it drops by the cleared count when a
    /// scan completes, and it is saved and loaded through PlayerPrefs.
    /// </summary>
    public int totalvirusCount;



    /// <summary>
    /// Viruses found in the current scan: reset to 0 by StartScan, raised by VirusProcess, and kept
    /// at or below totalvirusCount.
    /// </summary>
    [ReadOnly] public int foundedVirusCount;

    /// <summary>
    /// Viruses cleared in the current scan: reset by StartScan and kept at or below
    /// foundedVirusCount by VirusProcess.
    /// </summary>
    [ReadOnly] public int clearvirusCount;

    /// <summary>
    /// Size of the scan in GB, and the slider's maximum. It is recomputed every frame from the
    /// selected drives while myCase is set; otherwise it keeps its current value.
    /// </summary>
    public float totalGb;




    /// <summary>
    /// Made non-interactable when a scan starts and interactable again when the slider fills.
    /// </summary>
    public Button startScanBtn;

    /// <summary>
    /// Selection marker for the first drive. Its active state, rather than a bool, is what marks
    /// the drive as chosen.
    /// </summary>
    public GameObject selectedC;

    /// <summary>
    /// Selection marker for the second drive, read through activeInHierarchy in the same way as
    /// selectedC.
    /// </summary>
    public GameObject selectedD;



    /// <summary>
    /// Scan progress in GB. Update moves it toward maxValue, and Unity's Slider clamps the value at
    /// that maximum, so the completion test in Update is reached.
    /// </summary>
    public Slider virusSlider;

    public Text totalSelectedHddGb;

    public Text currentGb;

    public Text foundVirusTxt;

    public Text clearVirusTxt;

    /// <summary>
    /// True while a scan is running. It also blocks drive selection changes and repeated StartScan
    /// calls.
    /// </summary>
    public bool startScan;



    /// <summary>
    /// Provides the current table whose _case object supplies myCase in OnEnable.
    /// </summary>
    public ComputerPanel computerPanel;

    /// <summary>
    /// Prevents a second VirusProcess from starting: set when one starts, cleared when it finishes
    /// or when the scan completes.
    /// </summary>
    bool virusProcess;

    /// <summary>
    /// Case of the current table. It is null when that object has no Case component, and then
    /// totalGb is not recomputed.
    /// </summary>
    Case myCase;

    /// <summary>
    /// Handle to the running VirusProcess, kept so it can be stopped when the scan completes.
    /// </summary>
    Coroutine myRoutine;

    void OnEnable()
    {
        // Re-read on every enable, so the case follows computerPanel.currentTable as it is at that
        // moment.
        myCase = computerPanel.currentTable._case.GetComponent<Case>();
        // Reset on enable. A flag left true after a running coroutine was halted while the object
        // was inactive would otherwise keep VirusProcess from ever starting again.
        virusProcess = false;
    }

    void Update()
    {
        // These texts and the slider maximum are set before totalGb is recomputed at the end of
        // Update, so they show the previous frame's totalGb.
        foundVirusTxt.text = foundedVirusCount.ToString();
        clearVirusTxt.text = clearvirusCount.ToString();
        totalSelectedHddGb.text = totalGb.ToString("F1") + "GB";
        virusSlider.maxValue = totalGb;
        currentGb.text = virusSlider.value.ToString("F1") + "GB";

        if (startScan)
        {
            // The rate depends on size: at 10 GB or more the slider gains 0.35 GB per second,
            // below that 0.1. For example, 25 GB takes about 71 s (25 / 0.35) and 5 GB takes 50 s
            // (5 / 0.1).
            if(totalGb >=10)
            {
                virusSlider.value += Time.deltaTime * 0.35f;
            }
            else
            {
                virusSlider.value += Time.deltaTime * 0.1f;
            }
           // Each finished VirusProcess clears virusProcess, so the next frame starts another one;
           // rolls therefore repeat every 5 to 10 seconds for the whole scan.
           if(!virusProcess)
            {
                virusProcess = true;
                myRoutine = StartCoroutine(VirusProcess());
            }

            // On completion, the pending roll is stopped, the guard is freed and the cleared
            // viruses leave the pool; for example, a total of 40 with 12 cleared leaves 28. This
            // method does not write the new total to PlayerPrefs.
            if (virusSlider.value >= virusSlider.maxValue)
            {
                startScan = false;
                StopCoroutine(myRoutine);
                virusProcess = false;
                totalvirusCount -= clearvirusCount;
               startScanBtn.interactable = true;
            }
        }


        // Scan size is the sum of the selected drives' current capacities plus 5, added once. With
        // hdd1 at 20 and hdd2 at 30, both selected gives 55, only C gives 25, only D gives 35 and
        // none gives 0.
        if (myCase != null)
        {

            if(selectedC.activeInHierarchy && selectedD.activeInHierarchy)
            {
                totalGb = myCase.hdd1CurrentCapacity + myCase.hdd2CurrentCapacity+5;
            }
            else if(selectedC.activeInHierarchy)
            {
                totalGb = myCase.hdd1CurrentCapacity + 5;
            }
            else if (selectedD.activeInHierarchy)
            {
                totalGb = myCase.hdd2CurrentCapacity + 5;
            }
            else
            {
                totalGb = 0;
            }
        }
    }

    public void SelectedHdd1()
    {
        // Selection is locked while startScan is true, so the markers cannot change totalGb during
        // a scan.
        if(!startScan)
        {
            // The marker toggles only when the case's ssd1 reference is set; otherwise a
            // no-hardware warning is shown.
            if(myCase.ssd1!=null)
            {
                if(selectedC.activeInHierarchy)
                {
                    selectedC.SetActive(false);
                }
                else
                {
                    selectedC.SetActive(true);
                }
            }
            else
            {
                // The warning text is chosen by the language string stored in PlayerPrefs. A value
                // matching none of the listed languages shows no warning at all.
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
                    WarningTipManager.Instance.ShowWarning("Не найдено подключенного оборудования", 1.5f);

                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Bağlı donanım bulunamadı", 1.5f);

                }
            }
        }
        else
        {
            // The same language lookup is used for the message shown when a change is attempted
            // during a scan.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("I can't change this until the scan is finished",1.5f); 

            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("在扫描完成之前，我无法更改此设置",1.5f); 

            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Je ne peux pas changer cela tant que l'analyse n'est pas terminée", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Ich kann dies nicht ändern, bis der Scan abgeschlossen ist", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No puedo cambiar esto hasta que termine el escaneo", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Eu não posso mudar isso até que a digitalização seja concluída", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("スキャンが完了するまでこれを変更することはできません", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie mogę tego zmienić, dopóki skanowanie nie zostanie zakończone", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Я не могу изменить это, пока сканирование не будет завершено", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Tarama bitene kadar bunu değiştiremem", 1.5f);

            }
        }


    }

    /// <summary>
    /// Counterpart of SelectedHdd1 for the second drive: it checks the case's ssd2 and toggles
    /// selectedD, under the same scan lock and warnings.
    /// </summary>
    public void SelectedHdd2()
    {
        if (!startScan)
        {
            if (myCase.ssd2 != null)
            {
                if (selectedD.activeInHierarchy)
                {
                    selectedD.SetActive(false);
                }
                else
                {
                    selectedD.SetActive(true);
                }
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
                    WarningTipManager.Instance.ShowWarning("Не найдено подключенного оборудования", 1.5f);

                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    WarningTipManager.Instance.ShowWarning("Bağlı donanım bulunamadı", 1.5f);

                }
            }
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("I can't change this until the scan is finished", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("在扫描完成之前，我无法更改此设置", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Je ne peux pas changer cela tant que l'analyse n'est pas terminée", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Ich kann dies nicht ändern, bis der Scan abgeschlossen ist", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No puedo cambiar esto hasta que termine el escaneo", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Eu não posso mudar isso até que a digitalização seja concluída", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("スキャンが完了するまでこれを変更することはできません", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie mogę tego zmienić, dopóki skanowanie nie zostanie zakończone", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Я не могу изменить это, пока сканирование не будет завершено", 1.5f);

            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Tarama bitene kadar bunu değiştiremem", 1.5f);

            }
        }
    }

    public void StartScan()
    {
        // Calls are ignored while a scan runs; the button is also non-interactable then.
        if(!startScan)
        {
            // While myCase is set, any selected drive gives at least 5 GB, so totalGb is 0 there
            // only when nothing is selected.
            if (totalGb > 0)
            {

                // Counters are zeroed and the slider is rewound; from the next frame on, Update
                // advances the scan and launches the rolls.
                foundedVirusCount = 0;
                clearvirusCount = 0;
                virusSlider.maxValue = totalGb;
                virusSlider.value = 0;
                startScan = true;
                startScanBtn.interactable = false;
            }
            else
            {
                // The warning depends on whether a drive marker is active: a selected drive with
                // no size gives the no-file message, and no selection asks for a disk to be
                // chosen.
                if(selectedD.activeInHierarchy || selectedC.activeInHierarchy)
                {
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        WarningTipManager.Instance.ShowWarning("No file to be scanned", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        WarningTipManager.Instance.ShowWarning("没有要扫描的文件", 1.5f); 

                    }
                   else if (PlayerPrefs.GetString("language") == "french")
                        {
                        WarningTipManager.Instance.ShowWarning("Aucun fichier à analyser", 1.5f);

                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        WarningTipManager.Instance.ShowWarning("Keine zu scannende Datei", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        WarningTipManager.Instance.ShowWarning("Ningún archivo para escanear", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        WarningTipManager.Instance.ShowWarning("Nenhum arquivo para ser verificado", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        WarningTipManager.Instance.ShowWarning("スキャンするファイルはありません", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        WarningTipManager.Instance.ShowWarning("Brak plików do skanowania", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        WarningTipManager.Instance.ShowWarning("Нет файлов для сканирования", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        WarningTipManager.Instance.ShowWarning("Taranacak dosya yok", 1.5f); 

                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("language") == "english")
                    {
                        WarningTipManager.Instance.ShowWarning("I must choose the disk to be scanned", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "chinese")
                    {
                        WarningTipManager.Instance.ShowWarning("我必须选择要扫描的磁盘", 1.5f); 

                    }
                   else if (PlayerPrefs.GetString("language") == "french")
                        {
                        WarningTipManager.Instance.ShowWarning("Je dois choisir le disque à analyser", 1.5f);

                    }
                    else if (PlayerPrefs.GetString("language") == "german")
                    {
                        WarningTipManager.Instance.ShowWarning("Ich muss die zu scannende Festplatte auswählen", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "spanish")
                    {
                        WarningTipManager.Instance.ShowWarning("Debo elegir el disco a escanear", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "portuguese")
                    {
                        WarningTipManager.Instance.ShowWarning("Devo escolher o disco a ser escaneado", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "japanese")
                    {
                        WarningTipManager.Instance.ShowWarning("スキャンするディスクを選択する必要があります", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "polish")
                    {
                        WarningTipManager.Instance.ShowWarning("Muszę wybrać dysk do przeskanowania", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "russian")
                    {
                        WarningTipManager.Instance.ShowWarning("Я должен выбрать диск для сканирования", 1.5f); 

                    }
                    else if (PlayerPrefs.GetString("language") == "turkish")
                    {
                        WarningTipManager.Instance.ShowWarning("Taranacak diski seçmeliyim", 1.5f); 

                    }
                }
            }
        }
    }


    IEnumerator VirusProcess()
    {
   
        // Waits a random 5 to 10 seconds before each roll. If the scan ends during the wait,
        // Update stops the coroutine and nothing is rolled.
        yield return new WaitForSeconds(Random.Range(5f,10f));

        // No rolls happen when the pool is 0 or below, but the guard is still cleared at the end
        // so the next pass can start.
        if(totalvirusCount>0)
        {
            // Clearing is rolled before finding, so it only acts on viruses found in earlier
            // passes; the first pass of a scan clears nothing.
            if(foundedVirusCount>0)
            {
                // One roll picks the band: above 0.75, up to all found minus one; above 0.5, up to
                // half; otherwise up to 30 percent. Integer Random.Range excludes its maximum and
                // Range(0,0) gives 0, so with 10 found the bands add 0-9, 0-4 or 0-2.
                float clearRoll = Random.value;
                if (clearRoll > 0.75f)
                {
                    clearvirusCount += Random.Range(0, foundedVirusCount);
                }
                else if (clearRoll > 0.5f)
                {
                    clearvirusCount += Random.Range(0, (int)(foundedVirusCount * 0.5));
                }
                else
                {
                    clearvirusCount += Random.Range(0, (int)(foundedVirusCount * 0.3));
                }

                // This cap keeps cleared at or below found, since additions over several passes
                // could otherwise exceed it.
                if (clearvirusCount > foundedVirusCount)
                {
                    clearvirusCount = foundedVirusCount;
                }
            }

            // The same banded roll is applied to the whole pool: with totalvirusCount at 40 the
            // bands add 0-39, 0-19 or 0-11, and the cap below holds found at 40 at most.
            float foundRoll = Random.value;
            if (foundRoll > 0.75f)
            {
                foundedVirusCount += Random.Range(0, totalvirusCount);
            }
            else if (foundRoll > 0.5f)
            {
                foundedVirusCount += Random.Range(0, (int)(totalvirusCount * 0.5));
            }
            else
            {
                foundedVirusCount += Random.Range(0, (int)(totalvirusCount * 0.3));
            }

            if(foundedVirusCount>totalvirusCount)
            {
                foundedVirusCount = totalvirusCount;
            }
        }
        // Releases the guard so that Update launches the next pass on a following frame.
        virusProcess = false;

       
    }

    /// <summary>
    /// Adds 0 to 49 viruses (integer Random.Range excludes 50) and saves the new total.
    /// </summary>
    public void AddVirusAndSaveVirus()
    {
        totalvirusCount += Random.Range(0, 50);
        PlayerPrefs.SetInt("totalviruscount", totalvirusCount);
    }

    /// <summary>
    /// Replaces the total with the saved value; PlayerPrefs.GetInt returns 0 when the key was never
    /// saved.
    /// </summary>
    public void LoadVirus()
    {
        totalvirusCount = PlayerPrefs.GetInt("totalviruscount");
    }


}
