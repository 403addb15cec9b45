using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PlayerRay : MonoBehaviour
{
    public void HandItemChange(Item _changeItem,Item _item)
    {
        StartCoroutine(handitemdelayedChange(_changeItem, _item));
        handProgressBarObj.SetActive(true);
    }
  
  public void HandItemAdded(Item _item, float _delay = 2f, bool isLoading = false)
    {
        if(_delay > 1f)
        {
            handProgressBarObj.SetActive(true);
        }
        
        StartCoroutine(handitemdelayedAdded(_item, _delay));
        if(!isLoading)
            if (UnityEngine.Random.value > 0.5)
            {
                AudioManager.Instance.PlaySound(AudioManager.Instance.handbag1Sfx, 0.25f);
            }
            else
            {
                AudioManager.Instance.PlaySound(AudioManager.Instance.handbag2Sfx, 0.25f);
            }
    }

    public void HandItemExit(Item _item, float delay = 2f)
    {
        handProgressBarObj.SetActive(true);
        StartCoroutine(handitemdelayedExit(_item, delay));
        if (UnityEngine.Random.value > 0.5)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.handbag1Sfx, 0.25f);
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.handbag2Sfx, 0.25f);
        }
    }

    IEnumerator handitemdelayedChange(Item _changeItem, Item _item)
    {
        if (UnityEngine.Random.value > 0.5)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.handbag1Sfx, 0.25f);
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.handbag2Sfx, 0.25f);
        }
        
        yield return new WaitForSeconds(2f);
        StartCoroutine(handitemdelayedExit(_changeItem,0.01f));
        StartCoroutine(handitemdelayedAdded(_item, 0.01f));
    }

    // The item's model goes from its group of prefabs to that group's hand position (the ones handitemdelayedExit empties).
    IEnumerator handitemdelayedAdded(Item _item, float delay)
    {
        yield return new WaitForSeconds(delay);
        Parts[][] itemGroups =
        {
            tableItems, caseItems, keyboardItems, mouseItems, monitorItems, chairItems, microphoneItems, gameConsoles,
            joysticks, upsItems, drinkItems, mousePadItems, webcamItems, airCondiItems, ceilingFanItems, headsetItems,
            vrHeadsetItems, ventItems, softBoxItems, greenBoxItems, picturesItems, posterItems, displayCardItems, cpuItems,
            ramItems, mainboardItems, hddItems, tvTableItems, sofaItems, fireplaceItems, tvItems, fridgeItems, wmItems,
            shelfItems, bathTubItems, bedItems, bedStoolItems, vaseDecorItems, toyItems, lampItems, toiletItems, foodItems,
            clothItems, miscItems, syringeItems
        };
        Transform[] handPositions =
        {
            tableHandPos, caseHandPos, keyboardHandPos, mouseHandPos, monitorHandPos, chairHandPos, microphoneHandPos, gameConsoleHand,
            joystickHand, caseHandPos, drinkHandPos, mousePadHandPos, cameraHandPos, aircondhandpos, ceilingFanHandPos, headsetHandPos,
            vrHandPos, ventHandPos, softBoxhand, greenBoxhand, picturesHand, posterHandPos, displayCardHandPos, cpuhandPos,
            ramHandPos, mainboardHandPos, hddHandPos, tvTableHand, sofaTableHand, fireplaceHand, tvHandPos, fridgeHandPos, wmHandPos,
            shelfHandPos, bathtubHand, bedHandPos, bedstool, vaseDecorHand, toyHand, lampHand, toiletHand, foodHand,
            clothHand, minerHand, syringeHand
        };
        for (int i = 0; i < itemGroups.Length; i++)
        {
            foreach (Parts part in itemGroups[i])
            {
                if (part.item.itemName == _item.itemName)
                {
                    handedItem = Instantiate(part, handPositions[i]);
                    yield break;
                }
            }
        }
    }
}
