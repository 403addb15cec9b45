/*
 * Tracks which built parts rest on a table through physical collisions, keeping one slot per item
 * group. On contact, a built Parts whose itemGroup names an empty slot fills it, but only while
 * the table's own part is built; a case is linked back through Case._table, and a screen through
 * Monitor.SetupNewTable. On separation, the matching slot is cleared, and losing the case,
 * keyboard, mouse or screen also stops the case and calls MonitorCanvasObj.CaseStop(true). The
 * chair slot is not handled here; TableTriggerController fills it and several others through a
 * trigger, writing these same fields.
 */
using UnityEngine;

public class Table : MonoBehaviour
{
    /// <summary>
    /// _table is this table's own Parts and must be assigned, because every entry checks its
    /// builded flag; the other slots are filled and cleared here or by TableTriggerController.
    /// </summary>
    public Parts _table, _case, _screen, _keyboard, _mouse, _chair, _microphone, _joystick, _console, _ups, _webcam, _headset, _vrHeadset;

    private void OnCollisionEnter(Collision collision)
    {      
        // Colliders without a Parts component are ignored.
        if(collision.transform.GetComponent<Parts>() != null)
        {
            // Both the table and the incoming part must be built; collision enter fires once per
            // contact, so an unbuilt part is not recorded later unless it separates and touches
            // again.
            if(_table.builded && collision.transform.GetComponent<Parts>().builded)
            {
                // Dispatch is by the itemGroup string; groups not listed below, such as chair, are
                // ignored here.
                if (collision.transform.GetComponent<Parts>().item.itemGroup == "case")
                {
                    // The first part of a group wins; a second case touching now is ignored and
                    // stays unrecorded after the first leaves, until it makes new contact.
                    if (_case == null)
                    {
                        _case = collision.transform.GetComponent<Parts>();
                        // The back-link lets the Case reach this table.
                        _case.GetComponent<Case>()._table = this;
                    }

                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "keyboard")
                {
                    if (_keyboard == null)
                    {
                        _keyboard = collision.transform.GetComponent<Parts>();
                    }

                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "mouse")
                {
                    if (_mouse == null)
                    {
                        _mouse = collision.transform.GetComponent<Parts>();
                    }

                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "screen")
                {
                    if (_screen == null)
                    {
                        _screen = collision.transform.GetComponent<Parts>();
                        // The monitor receives this table as its setup target; CloseSetup undoes
                        // this on exit.
                        _screen.GetComponent<Monitor>().SetupNewTable(this);
                    }

                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "microphone")
                {
                    if (_microphone == null)
                    {
                        _microphone = collision.transform.GetComponent<Parts>();
                    }

                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "console")
                {
                    if (_console == null)
                    {
                        _console = collision.transform.GetComponent<Parts>();
                    }
                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "joystick")
                {
                    if (_joystick == null)
                    {
                        _joystick = collision.transform.GetComponent<Parts>();
                    }
                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "ups")
                {
                    if (_ups == null)
                    {
                        _ups = collision.transform.GetComponent<Parts>();
                    }
                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "webcam")
                {
                    if (_webcam == null)
                    {
                        _webcam = collision.transform.GetComponent<Parts>();
                    }
                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "headset")
                {
                    if (_headset == null)
                    {
                        _headset = collision.transform.GetComponent<Parts>();
                    }
                }
                else if (collision.transform.GetComponent<Parts>().item.itemGroup == "vr")
                {
                    // The vr group fills the _vrHeadset slot.
                    if (_vrHeadset == null)
                    {
                        _vrHeadset = collision.transform.GetComponent<Parts>();
                    }
                }
            }
        }
    }
    private void OnCollisionExit(Collision collision)
    {       
        // Exit has no builded checks, so any leaving part that matches a stored slot clears it.
        if (collision.transform.GetComponent<Parts>() != null)
        {
            if (collision.transform.GetComponent<Parts>().item.itemGroup == "case")
            {
                // Comparing with the stored slot means a second, unrecorded part of the same group
                // leaving changes nothing.
                if (_case != null && collision.transform.GetComponent<Parts>() == _case)
                {
                    // The Case link and running flag are cleared before the slot is nulled, since
                    // _case is the only way to reach that Case.
                    _case.GetComponent<Case>()._table = null;
                    _case.GetComponent<Case>().caseStart = false;
                    MonitorCanvasObj.Instance.CaseStop(true);
                    _case = null;
                   
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "keyboard" )
            {
                if (_keyboard != null && collision.transform.GetComponent<Parts>() == _keyboard)
                {
                    _keyboard = null;
                    // Losing a keyboard stops a recorded case but leaves it on the table; the null
                    // check covers a table with no case.
                    if (_case != null)
                    {
                        _case.GetComponent<Case>().caseStart = false;
                    }
                    // CaseStop(true) runs whether or not a case is recorded.
                    MonitorCanvasObj.Instance.CaseStop(true);

                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "mouse")
            {
                if (_mouse != null && collision.transform.GetComponent<Parts>() == _mouse)
                {
                    _mouse = null;
                    if (_case != null)
                    {
                        _case.GetComponent<Case>().caseStart = false;
                    }
                    MonitorCanvasObj.Instance.CaseStop(true);
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "screen")
            {
                if (_screen != null && collision.transform.GetComponent<Parts>() == _screen)
                {
                    // Undoes SetupNewTable while the reference is still held.
                    _screen.GetComponent<Monitor>().CloseSetup();
                    _screen = null;
                    if (_case != null)
                    {
                        _case.GetComponent<Case>().caseStart = false;
                    }
                    MonitorCanvasObj.Instance.CaseStop(true);
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "microphone")
            {
                // Microphone, console, joystick, ups, webcam, headset and vr only clear their own
                // slot and do not stop the case.
                if (_microphone != null && collision.transform.GetComponent<Parts>() == _microphone)
                {
                    _microphone = null;
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "console")
            {
                if (_console != null && collision.transform.GetComponent<Parts>() == _console)
                {
                    _console = null;
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "joystick")
            {
                if (_joystick != null && collision.transform.GetComponent<Parts>() == _joystick)
                {
                    _joystick = null;
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "ups")
            {
                if (_ups != null && collision.transform.GetComponent<Parts>() == _ups)
                {
                    _ups = null;
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "webcam")
            {
                if (_webcam != null && collision.transform.GetComponent<Parts>() == _webcam)
                {
                    _webcam = null;
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "headset")
            {
                if (_headset != null && collision.transform.GetComponent<Parts>() == _headset)
                {
                    _headset = null;
                }
            }
            else if (collision.transform.GetComponent<Parts>().item.itemGroup == "vr")
            {
                if (_vrHeadset != null && collision.transform.GetComponent<Parts>() == _vrHeadset)
                {
                    _vrHeadset = null;
                }
            }

        }
    }
}
