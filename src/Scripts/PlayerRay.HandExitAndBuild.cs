/*
 * Clears whatever the player holds after a delay, turns the current desk's computer case on and
 * off, and swaps materials on the object being placed as a build preview. The delayed exit
 * coroutine first resets the hand state. It then checks each hand anchor in turn and tells a held
 * part's save slot before destroying that part. The power methods reach the desk through
 * MonitorCanvasObj.Instance.computerPanel.currentTable and share the case's caseStart flag, so a
 * shutdown is what lets the next start go through. The material methods share _savedRendererCount
 * and savedMaterials over buildableItem's renderers, so SaveObjectMaterial must run before either
 * tint, or it will record the tint instead of the originals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using NaughtyAttributes;

using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public partial class PlayerRay : MonoBehaviour

{
    /// <summary>
    /// Coroutine, so it must be started with StartCoroutine. It waits delay seconds (2 by default),
    /// then empties every hand anchor, so whatever is held at that later moment is removed, not
    /// only the item that was held when the coroutine began.
    /// </summary>
    IEnumerator handitemdelayedExit(Item _item, float delay = 2f)
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the wait never ends and
        // nothing below runs.
        yield return new WaitForSeconds(delay);
        // The progress bar is hidden and handedItem cleared before any object is destroyed, so the
        // hand state reads as empty even if a later step throws.
        handProgressBarObj.SetActive(false);
        handedItem = null;
        // Each anchor follows the same rule: only child 0 is removed, so an anchor holding two
        // objects keeps the second one. Every held child is expected to carry a Parts component.
        // If one does not, GetComponent returns null, the access throws, and the coroutine stops
        // before the remaining anchors are cleared.
        if (tableHandPos.transform.childCount > 0)
        {
            // A null saveSlot means the part is not tracked by a save slot, so only the destroy
            // runs.
            if (tableHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                // The slot is told before Destroy is queued, while the object and its Parts
                // component are still valid.
                tableHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            // Destroy is deferred to the end of the frame, so the child is still under the anchor
            // for the rest of this frame.
            Destroy(tableHandPos.transform.GetChild(0).gameObject);
        }
        // The anchors are independent and their order only matters when one throws: every anchor
        // listed after the throwing one is left untouched.
        if (caseHandPos.transform.childCount > 0)
        {
            if (caseHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                caseHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(caseHandPos.transform.GetChild(0).gameObject);
        }
        if (keyboardHandPos.transform.childCount > 0)
        {
            if (keyboardHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                keyboardHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(keyboardHandPos.transform.GetChild(0).gameObject);
        }
        if (mouseHandPos.transform.childCount > 0)
        {
            if (mouseHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                mouseHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(mouseHandPos.transform.GetChild(0).gameObject);
        }
        if (monitorHandPos.transform.childCount > 0)
        {
            if (monitorHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                monitorHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(monitorHandPos.transform.GetChild(0).gameObject);
        }
        if (chairHandPos.transform.childCount > 0)
        {
            if (chairHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                chairHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(chairHandPos.transform.GetChild(0).gameObject);
        }
        if (microphoneHandPos.transform.childCount > 0)
        {
            if (microphoneHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                microphoneHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(microphoneHandPos.transform.GetChild(0).gameObject);
        }
        // This anchor and the next are referenced without a Pos suffix, but they go through the
        // same check, notify and destroy steps as the others.
        if (gameConsoleHand.transform.childCount > 0)
        {
            if (gameConsoleHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                gameConsoleHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(gameConsoleHand.transform.GetChild(0).gameObject);
        }
        if (joystickHand.transform.childCount > 0)
        {
            if (joystickHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                joystickHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(joystickHand.transform.GetChild(0).gameObject);
        }
        if (drinkHandPos.transform.childCount > 0)
        {
            if (drinkHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                drinkHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(drinkHandPos.transform.GetChild(0).gameObject);
        }
        if (mousePadHandPos.transform.childCount > 0)
        {
            if (mousePadHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                mousePadHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(mousePadHandPos.transform.GetChild(0).gameObject);
        }
        if (cameraHandPos.transform.childCount > 0)
        {
            if (cameraHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                cameraHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(cameraHandPos.transform.GetChild(0).gameObject);
        }
        if (aircondhandpos.transform.childCount > 0)
        {
            if (aircondhandpos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                aircondhandpos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(aircondhandpos.transform.GetChild(0).gameObject);
        }
        if (ceilingFanHandPos.transform.childCount > 0)
        {
            if (ceilingFanHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                ceilingFanHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(ceilingFanHandPos.transform.GetChild(0).gameObject);
        }
        if (headsetHandPos.transform.childCount > 0)
        {
            if (headsetHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                headsetHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(headsetHandPos.transform.GetChild(0).gameObject);
        }
        if (vrHandPos.transform.childCount > 0)
        {
            if (vrHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                vrHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(vrHandPos.transform.GetChild(0).gameObject);
        }
        if (ventHandPos.transform.childCount > 0)
        {
            if (ventHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                ventHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(ventHandPos.transform.GetChild(0).gameObject);
        }
        if (greenBoxhand.transform.childCount > 0)
        {
            if (greenBoxhand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                greenBoxhand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(greenBoxhand.transform.GetChild(0).gameObject);
        }
        if (softBoxhand.transform.childCount > 0)
        {
            if (softBoxhand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                softBoxhand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(softBoxhand.transform.GetChild(0).gameObject);
        }
        if (picturesHand.transform.childCount > 0)
        {
            if (picturesHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                picturesHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(picturesHand.transform.GetChild(0).gameObject);
        }
        if (posterHandPos.transform.childCount > 0)
        {
            if (posterHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                posterHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(posterHandPos.transform.GetChild(0).gameObject);
        }
        if (displayCardHandPos.transform.childCount > 0)
        {
            if (displayCardHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                displayCardHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(displayCardHandPos.transform.GetChild(0).gameObject);
        }
        // The computer component anchors (CPU, RAM, mainboard, drive) follow the same single-child
        // rule, so each one must hold at most one part to be fully emptied.
        if (cpuhandPos.transform.childCount > 0)
        {
            if (cpuhandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                cpuhandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(cpuhandPos.transform.GetChild(0).gameObject);
        }
        if (ramHandPos.transform.childCount > 0)
        {
            if (ramHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                ramHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(ramHandPos.transform.GetChild(0).gameObject);
        }
        if (mainboardHandPos.transform.childCount > 0)
        {
            if (mainboardHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                mainboardHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(mainboardHandPos.transform.GetChild(0).gameObject);
        }
        if (hddHandPos.transform.childCount > 0)
        {
            if (hddHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                hddHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(hddHandPos.transform.GetChild(0).gameObject);
        }
        if (tvTableHand.transform.childCount > 0)
        {
            if (tvTableHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                tvTableHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(tvTableHand.transform.GetChild(0).gameObject);
        }
        if (sofaTableHand.transform.childCount > 0)
        {
            if (sofaTableHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                sofaTableHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(sofaTableHand.transform.GetChild(0).gameObject);
        }
        if (fireplaceHand.transform.childCount > 0)
        {
            if (fireplaceHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                fireplaceHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(fireplaceHand.transform.GetChild(0).gameObject);
        }
        if (tvHandPos.transform.childCount > 0)
        {
            if (tvHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                tvHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(tvHandPos.transform.GetChild(0).gameObject);
        }
        if (fridgeHandPos.transform.childCount > 0)
        {
            if (fridgeHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                fridgeHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(fridgeHandPos.transform.GetChild(0).gameObject);
        }
        if (wmHandPos.transform.childCount > 0)
        {
            if (wmHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                wmHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(wmHandPos.transform.GetChild(0).gameObject);
        }
        if (shelfHandPos.transform.childCount > 0)
        {
            if (shelfHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                shelfHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(shelfHandPos.transform.GetChild(0).gameObject);
        }
        if (shelf2HandPos.transform.childCount > 0)
        {
            if (shelf2HandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                shelf2HandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(shelf2HandPos.transform.GetChild(0).gameObject);
        }
        if (bathtubHand.transform.childCount > 0)
        {
            if (bathtubHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                bathtubHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(bathtubHand.transform.GetChild(0).gameObject);
        }
        if (bedHandPos.transform.childCount > 0)
        {
            if (bedHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                bedHandPos.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(bedHandPos.transform.GetChild(0).gameObject);
        }
        // bedstool is used as an anchor exactly like the HandPos fields: its first child is the
        // held object.
        if (bedstool.transform.childCount > 0)
        {
            if (bedstool.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                bedstool.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(bedstool.transform.GetChild(0).gameObject);
        }
        if (vaseDecorHand.transform.childCount > 0)
        {
            if (vaseDecorHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                vaseDecorHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(vaseDecorHand.transform.GetChild(0).gameObject);
        }
        if (toyHand.transform.childCount > 0)
        {
            if (toyHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                toyHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(toyHand.transform.GetChild(0).gameObject);
        }
        if (pillItemHand.transform.childCount > 0)
        {
            if (pillItemHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                pillItemHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(pillItemHand.transform.GetChild(0).gameObject);
        }
        if (lampHand.transform.childCount > 0)
        {
            if (lampHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                lampHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(lampHand.transform.GetChild(0).gameObject);
        }
        if (minerHand.transform.childCount > 0)
        {
            if (minerHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                minerHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(minerHand.transform.GetChild(0).gameObject);
        }
        if (syringeHand.transform.childCount > 0)
        {
            if (syringeHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                syringeHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(syringeHand.transform.GetChild(0).gameObject);
        }
        if (trashItemHand.transform.childCount > 0)
        {
            if (trashItemHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                trashItemHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(trashItemHand.transform.GetChild(0).gameObject);
        }
        if (toiletHand.transform.childCount > 0)
        {
            if (toiletHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                toiletHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(toiletHand.transform.GetChild(0).gameObject);
        }
        if (foodHand.transform.childCount > 0)
        {
            if (foodHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                foodHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(foodHand.transform.GetChild(0).gameObject);
        }
        // The clothing anchor is the last one cleared. Once this block finishes, the coroutine
        // ends and nothing is restored or returned.
        if (clothHand.transform.childCount > 0)
        {
            if (clothHand.transform.GetChild(0).GetComponent<Parts>().saveSlot != null)
            {
                clothHand.transform.GetChild(0).GetComponent<Parts>().saveSlot.DeletedObject();
            }
            Destroy(clothHand.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Turns off the current desk's computer. currentTable and its _case are used without null
    /// checks, so both must be set before this is called.
    /// </summary>
    public void ShutdownCase()
    {
        // The canvas is told to stop first, passing false.
        MonitorCanvasObj.Instance.CaseStop(false);

            // Clearing caseStart is what reopens StartCase, which refuses to boot a case that
            // still has this flag set.
            MonitorCanvasObj.Instance.computerPanel.currentTable._case.GetComponent<Case>().caseStart = false;
        
    }

    // The power button: boots the desk's case once the monitor's setup list is complete.
    public void StartCase()
    {
        // The table is read fresh on each press, so the power button always acts on whichever desk
        // the computer panel currently shows. The table itself is not null-checked.
        Table table = MonitorCanvasObj.Instance.computerPanel.currentTable;
        // A desk with no _case object gives a null pcCase, which makes the condition below false
        // instead of throwing.
        Case pcCase = table._case != null ? table._case.GetComponent<Case>() : null;
        // Every condition must hold, and a failure does nothing silently. For example, with the
        // case ready and a keyboard and mouse placed but no chair, the press is ignored. The
        // !caseStart check stops an already running case from being started twice.
        if (pcCase != null && !pcCase.caseStart && pcCase.caseReady && table._keyboard != null && table._mouse != null && table._chair != null)
        {
            // The flag is set before the canvas starts the case, so any further press is rejected
            // until ShutdownCase clears it.
            pcCase.caseStart = true;
            MonitorCanvasObj.Instance.CaseStart(pcCase);
        }
    }

    /// <summary>
    /// Records the current material of each renderer on buildableItem and its active children, in
    /// GetComponentsInChildren order, into savedMaterials. For example, three renderers fill
    /// indices 0, 1 and 2 and leave _savedRendererCount at 3. savedMaterials must have at least as
    /// many slots as there are renderers, or the index throws.
    /// </summary>
    public void SaveObjectMaterial()
    {
        _savedRendererCount = 0;
        
        foreach (var rend in buildableItem.GetComponentsInChildren<Renderer>())
        {
            if(rend != null)
            {
                // Reading Renderer.material gives the renderer its own material instance. That
                // instance is stored, not the shared asset.
                savedMaterials[_savedRendererCount] = rend.material;
                _savedRendererCount++;
            }
        }
    }
    /// <summary>
    /// Replaces the material of every renderer on buildableItem with greenBuildMaterial. It
    /// recounts _savedRendererCount so the count matches the renderer total but leaves
    /// savedMaterials as they were, which is why the save must come first.
    /// </summary>
    public void MakeMeshGreen()
    {
        _savedRendererCount = 0;
        foreach (var rend in buildableItem.GetComponentsInChildren<Renderer>())
        {
            if (rend != null)
            {   
                // Assigning material overwrites whatever this renderer showed before. After this
                // line, only the savedMaterials array still holds the original.
                rend.material = greenBuildMaterial;
                _savedRendererCount++;
            }
        }
    }
    /// <summary>
    /// Mirrors MakeMeshGreen with redBuildMaterial. Both tints rewrite every renderer and neither
    /// touches savedMaterials, so switching between green and red needs no restore in between, and
    /// the originals recorded earlier stay intact.
    /// </summary>
    public void MakeMeshRed()
    {
        _savedRendererCount = 0;
        foreach (var rend in buildableItem.GetComponentsInChildren<Renderer>())
        {
            if (rend != null)
            {
                rend.material = redBuildMaterial;
                _savedRendererCount++;
            }
        }
    }
}
