/*
 * Every frame, copies banditSpriteRenderer's current sprite onto the UI banditImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class BanditSpriteSetter : MonoBehaviour
{
    public Image banditImage;

    public SpriteRenderer banditSpriteRenderer;

    private void Update()
    {
        banditImage.sprite = banditSpriteRenderer.sprite;
    }
}
