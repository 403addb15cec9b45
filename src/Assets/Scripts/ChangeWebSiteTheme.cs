/*
 * Toggles one UI image's color between two inspector colors on each ChangeThemeBtn call; the flag
 * starts true, so the first call applies colorOne.
 */
#pragma warning disable 0649
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
using PixelCrushers;
using DG.Tweening;

public class ChangeWebSiteTheme : MonoBehaviour
{
    public Color colorOne;
    public Color colorTwo;
    public Image img;
    private bool blackThemeActive = true;

    public void ChangeThemeBtn()
    {
        if(blackThemeActive)
        {
            img.color = colorOne;
            blackThemeActive = false;
        }
        else
        {
            img.color = colorTwo;
            blackThemeActive = true;
        }
    }
}
