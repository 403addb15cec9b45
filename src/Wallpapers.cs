/*
 * Shows one sprite from a fixed list on an image and saves its index in PlayerPrefs so Load can
 * restore it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Wallpapers : MonoBehaviour
{
    public Image sourceImage;
    public Sprite[] allWallpapers;

    public void Load()
    {
        if (PlayerPrefs.HasKey("wallpapersnumber"))
        {
            SetWallpaper(PlayerPrefs.GetInt("wallpapersnumber"));
        }
    }

    public void SetWallpaper(int num)
    {
        // An out-of-range num throws here, before the index is saved.
        sourceImage.sprite = allWallpapers[num];
        PlayerPrefs.SetInt("wallpapersnumber", num);
    }
}
