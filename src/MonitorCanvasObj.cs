/*
 * Holds the single monitor UI and runs the computer's power cycle. CaseStart runs a boot sequence
 * whose boot and loading screen times depend on the case's total disk speed, and raises the house
 * temperature by one when switching on. CaseStop closes every app panel, shuts down the library
 * game and streaming, hides all screens and runs CloseEvents. It lowers the temperature by one
 * only if the case was on. globalCaseOpen keeps these raises and lowers paired.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
using UnityEngine.Events;

public class MonitorCanvasObj : MonoBehaviour
{
    public RectTransform monitorCanvas;
    public GameObject SetupPanel;
    public GameObject caseTick;
    public GameObject caseCross;
    public GameObject caseexcamition;
    public GameObject keyboardtick;
    public GameObject keyboardCross;
    public GameObject mouseTick;
    public GameObject mouseCross;
    public GameObject chairTick;
    public GameObject chairCross;
    public GameObject downPanel;

    public GameObject bootScreen;
    public GameObject loadingScreen;
    public GameObject desktop;


    #region Singelton

    /// <summary>
    /// Set in Awake, so other scripts can only use it after this object has woken; if several
    /// exist, the last one to wake wins.
    /// </summary>
    public static MonitorCanvasObj Instance;

    void Awake()
    {
        Instance = this;
    }

    #endregion


    public ComputerPanel computerPanel;
    public PanelStats[] allPanels;
    public SteamLibrary library;
    public StreamDecisionManager streamDecisionManager;
    public UnityEvent CloseEvents;
    public bool globalCaseOpen;
    Coroutine _coroutine;
    Case myCase;

    public void CaseStop(bool companentStop = false)
    {
        // The whole pass runs twice. The library and miner steps run once per panel per pass, so
        // with five panels ShutdownGame is called ten times.
        for (int i = 0; i < 2; i++)
        {
            foreach (var item in allPanels)
            {
                if (item.panelName == "Ops")
                {
                    item.GetComponent<Ops>().StopStream();
                }

                library.ShutdownGame();

                if (MinerManager.Instance.thisComputerIncludedSystem)
                {
                    MinerManager.Instance.IncludedBtn();
                }

                item.gameObject.SetActive(false);
            }
        }

        OpenedAppManager.Instance.CloseAllOpenPanels();

        bootScreen.SetActive(false);
        loadingScreen.SetActive(false);
        desktop.SetActive(false);

        // Stopping the boot coroutine keeps a half-finished boot from showing the loading screen
        // or desktop after shutdown.
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
        }

        // When true, the screen goes back to the setup panel instead of staying blank.
        if (companentStop)
        {
            SetupPanel.SetActive(true);
        }

        streamDecisionManager.decisionPanelObj.SetActive(false);
        CloseEvents.Invoke();

        // The flag makes a repeated stop lower the temperature only once.
        if (globalCaseOpen)
        {
            WorldClimateManager.Instance.currentHouseHotDegree.houseDegree--;
        }

        globalCaseOpen = false;
        
        downPanel.SetActive(false);

    }

    /// <summary>
    /// Restarts any running boot. The temperature rises only when the case was off, matching the
    /// single decrement in CaseStop.
    /// </summary>
    public void CaseStart(Case _case)
    {
        myCase = _case;
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
        }
        _coroutine = StartCoroutine(CaseStartRoutine(_case));
        if (!globalCaseOpen)
        {
            WorldClimateManager.Instance.currentHouseHotDegree.houseDegree++;
        }
        globalCaseOpen = true;
    }

    /// <summary>
    /// The tiers don't overlap, so exactly one applies, giving boot + loading seconds: ≥5000 →
    /// 3+1.5, 4000–4999 → 4+3, 2500–3999 → 5+5, 1500–2499 → 6+7, 500–1499 → 7+10, 300–499 → 9+12,
    /// and under 300 → 11+15. For example, 1800 waits 6 s, then 7 s, for 13 s in total. It reads
    /// myCase, which CaseStart sets to the same case first.
    /// </summary>
    IEnumerator CaseStartRoutine(Case _case)
    {
        SetupPanel.SetActive(false);
        bootScreen.SetActive(true);

        float caseSpeed = 0f;
        float bootScreenSpeed = 0f;

        if(myCase.totalHddSpeed >= 5000)
        {
            caseSpeed = 1.5f;
            bootScreenSpeed = 3f;
        }

        if (myCase.totalHddSpeed >= 4000)
        {
            if (myCase.totalHddSpeed < 5000)
            {
                caseSpeed = 3f;
                bootScreenSpeed = 4f;
            }
        }

        if (myCase.totalHddSpeed >= 2500)
        {
            if (myCase.totalHddSpeed < 4000)
            {
                caseSpeed = 5f;
                bootScreenSpeed = 5f;
            }
        }

        if (myCase.totalHddSpeed >= 1500)
        {
            if (myCase.totalHddSpeed < 2500)
            {
                caseSpeed = 7f;
                bootScreenSpeed = 6f;
            }
        }

        if (myCase.totalHddSpeed >= 500)
        {
            if (myCase.totalHddSpeed < 1500)
            {
                caseSpeed = 10f;
                bootScreenSpeed = 7f;
            }
        }

        if (myCase.totalHddSpeed >= 300)
        {
            if (myCase.totalHddSpeed < 500)
            {
                caseSpeed = 12f;
                bootScreenSpeed = 9f;
            }
        }

        if (myCase.totalHddSpeed < 300)
        {
            caseSpeed = 15f;
            bootScreenSpeed = 11f;
        }

        yield return new WaitForSeconds(bootScreenSpeed);

        bootScreen.SetActive(false);

        loadingScreen.SetActive(true);

        yield return new WaitForSeconds(caseSpeed);

        loadingScreen.SetActive(false);
        desktop.SetActive(true);      
    }
}
