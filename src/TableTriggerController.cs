/*
 * Fills and clears slots on the referenced Table from a trigger volume, for the case, chair,
 * microphone, console, ups and webcam groups. Unlike Table's collision path, entry checks only
 * that the incoming part is built, not the table. Both paths write the same fields, so a slot
 * filled by one is skipped by the other's first-wins check, and either path's exit clears it.
 */
using UnityEngine;

public class TableTriggerController : MonoBehaviour
{
    public Table table;

    private void OnTriggerEnter(Collider other)
    {
        // Only built parts are recorded; the table's own builded state is not checked here.
        if(other.GetComponent<Parts>() != null && other.GetComponent<Parts>().builded)
        {
            // These are separate ifs, but a part has one itemGroup string, so at most one branch
            // matches.
            if (other.GetComponent<Parts>().item.itemGroup == "case")
            {
                // If Table's collision handler already filled this slot, the trigger leaves it
                // unchanged.
                if (table._case == null)
                {
                    table._case = other.GetComponent<Parts>();
                    // Back-link so the Case can reach the table, as in Table's collision path.
                    table._case.GetComponent<Case>()._table = table;
                }
                  
            }
            // The chair slot is filled only through this trigger.
            if (other.GetComponent<Parts>().item.itemGroup == "chair")
            {
                if (table._chair == null)
                {
                    table._chair = other.GetComponent<Parts>();
                }                
            }
            if (other.GetComponent<Parts>().item.itemGroup == "microphone")
            {
                if (table._microphone == null)
                {
                    table._microphone = other.GetComponent<Parts>();
                }                
            }
            if (other.GetComponent<Parts>().item.itemGroup == "console")
            {
                if (table._console == null)
                {
                    table._console = other.GetComponent<Parts>();
                }
            }
            if (other.GetComponent<Parts>().item.itemGroup == "ups")
            {
                if (table._ups == null)
                {
                    table._ups = other.GetComponent<Parts>();
                }
            }
            if (other.GetComponent<Parts>().item.itemGroup == "webcam")
            {
                if (table._webcam == null)
                {
                    table._webcam = other.GetComponent<Parts>();
                }
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Exit has no builded check, so any leaving part that matches a stored slot clears it.
        if (other.GetComponent<Parts>() != null)
        {
            if (other.GetComponent<Parts>().item.itemGroup == "case")
            {
                // Comparing with the stored slot keeps a second, unrecorded case leaving from
                // clearing the recorded one.
                if (table._case != null && other.GetComponent<Parts>() == table._case)
                {
                    // The Case link and running flag are cleared before the slot is nulled, while
                    // table._case still reaches it.
                    table._case.GetComponent<Case>()._table = null;
                    table._case.GetComponent<Case>().caseStart = false;
                    MonitorCanvasObj.Instance.CaseStop(true);
                    table._case = null;
                    
                }
            }
            if (other.GetComponent<Parts>().item.itemGroup == "chair")
            {
                if (table._chair != null && other.GetComponent<Parts>() == table._chair)
                {
                    // Losing the chair stops the case and notifies the monitor canvas, even with
                    // no case recorded.
                    table._chair = null;
                    MonitorCanvasObj.Instance.CaseStop(true);
                    // The null check covers a table that has a chair but no case.
                    if (table._case != null)
                    {
                        table._case.GetComponent<Case>().caseStart = false;
                    }
                }
            }
            if (other.GetComponent<Parts>().item.itemGroup == "microphone")
            {
                // Microphone, console, ups and webcam only clear their own slot and do not stop
                // the case.
                if (table._microphone != null && other.GetComponent<Parts>() == table._microphone)
                {
                    table._microphone = null;
                }
            }
            if (other.GetComponent<Parts>().item.itemGroup == "console")
            {
                if (table._console != null && other.GetComponent<Parts>() == table._console)
                {
                    table._console = null;
                }

            }
            if (other.GetComponent<Parts>().item.itemGroup == "ups")
            {
                if (table._ups != null && other.GetComponent<Parts>() == table._ups)
                {
                    table._ups = null;
                }

            }
            if (other.GetComponent<Parts>().item.itemGroup == "webcam")
            {
                if (table._webcam != null && other.GetComponent<Parts>() == table._webcam)
                {
                    table._webcam = null;
                }

            }
        }
    }
}
