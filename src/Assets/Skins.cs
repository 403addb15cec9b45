/*
 * Holds one Knife and shows its skinIcon sprite on the assigned Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Skins : MonoBehaviour
{
    public Image skinImage;
    public Knife mySkin;


    public void SetSkin(Knife _skin)
    {
        mySkin = _skin;
        skinImage.sprite = mySkin.skinIcon;
    }
}
