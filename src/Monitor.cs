/*
 * Attaches the single shared monitor canvas to this monitor and shows the setup status of a Table.
 * SetupNewTable reparents the canvas here, copies the layout from monitorCanvasPos and opens the
 * setup panel. While a table is set, Update shows a tick, cross or exclamation icon for the case,
 * keyboard, mouse and chair. CloseSetup detaches the canvas and clears the table, which stops
 * those updates. Because only one canvas exists, the monitor that last called SetupNewTable holds
 * it.
 */
using UnityEngine;
using NaughtyAttributes;

public class Monitor : MonoBehaviour
{
    public RectTransform monitorCanvasPos;
    [BoxGroup("Screen Pos")] public Transform enterCamPos;

    [ReadOnly] public Table _table;

    public void SetupNewTable(Table table)
    {
        _table = table;

        // Anchors are copied before anchoredPosition, which is measured from them. The world
        // position, scale and rotation then pin the canvas exactly over monitorCanvasPos.
        MonitorCanvasObj.Instance.monitorCanvas.SetParent(transform);
        MonitorCanvasObj.Instance.monitorCanvas.anchorMin = monitorCanvasPos.anchorMin;
        MonitorCanvasObj.Instance.monitorCanvas.anchorMax = monitorCanvasPos.anchorMax;
        MonitorCanvasObj.Instance.monitorCanvas.anchoredPosition =
            monitorCanvasPos.anchoredPosition;
        MonitorCanvasObj.Instance.monitorCanvas.sizeDelta = monitorCanvasPos.sizeDelta;
        MonitorCanvasObj.Instance.monitorCanvas.position = monitorCanvasPos.position;
        MonitorCanvasObj.Instance.monitorCanvas.localScale = monitorCanvasPos.localScale;
        MonitorCanvasObj.Instance.monitorCanvas.rotation = monitorCanvasPos.rotation;


        // Hands this table to the computer panel before the setup panel is shown.
        MonitorCanvasObj.Instance.computerPanel.currentTable = _table;
        MonitorCanvasObj.Instance.SetupPanel.SetActive(true);
    }

    public void CloseSetup()
    {
        MonitorCanvasObj.Instance.monitorCanvas.SetParent(null);
        MonitorCanvasObj.Instance.SetupPanel.SetActive(false);
        MonitorCanvasObj.Instance.bootScreen.SetActive(false);
        _table = null;
    }

    void Update()
    {
        if (_table != null)
        {
            if (_table._case != null)
            {
                // With a case present, the tick shows when it is ready and the exclamation when it
                // is not. The cross shows only when no case is set. GetComponent runs every frame
                // here.
                if (_table._case.GetComponent<Case>().caseReady)
                {
                    MonitorCanvasObj.Instance.caseTick.SetActive(true);
                    MonitorCanvasObj.Instance.caseexcamition.SetActive(false);
                }
                else
                {
                    MonitorCanvasObj.Instance.caseexcamition.SetActive(true);
                    MonitorCanvasObj.Instance.caseTick.SetActive(false);
                }

                MonitorCanvasObj.Instance.caseCross.SetActive(false);
            }
            else
            {
                MonitorCanvasObj.Instance.caseTick.SetActive(false);
                MonitorCanvasObj.Instance.caseCross.SetActive(true);
                MonitorCanvasObj.Instance.caseexcamition.SetActive(false);
            }

            // Keyboard, mouse and chair only have present or absent states, so each gets a tick or
            // a cross.
            if (_table._keyboard != null)
            {
                MonitorCanvasObj.Instance.keyboardCross.SetActive(false);
                MonitorCanvasObj.Instance.keyboardtick.SetActive(true);
            }
            else
            {
                MonitorCanvasObj.Instance.keyboardCross.SetActive(true);
                MonitorCanvasObj.Instance.keyboardtick.SetActive(false);
            }

            if (_table._mouse != null)
            {
                MonitorCanvasObj.Instance.mouseCross.SetActive(false);
                MonitorCanvasObj.Instance.mouseTick.SetActive(true);
            }
            else
            {
                MonitorCanvasObj.Instance.mouseCross.SetActive(true);
                MonitorCanvasObj.Instance.mouseTick.SetActive(false);
            }

            if (_table._chair != null)
            {
                MonitorCanvasObj.Instance.chairTick.SetActive(true);
                MonitorCanvasObj.Instance.chairCross.SetActive(false);
            }
            else
            {
                MonitorCanvasObj.Instance.chairTick.SetActive(false);
                MonitorCanvasObj.Instance.chairCross.SetActive(true);
            }
        }
    }
}
