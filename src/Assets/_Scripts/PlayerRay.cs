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
}
