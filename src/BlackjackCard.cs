/*
 * Displays one card slot: SetCard stores the card and its value, shows blackCard instead of the
 * face when isFirstCard is set, and activates the slot; OpenForceCard shows the face.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlackjackCard : MonoBehaviour
{
    public Image cardSprite;
    public int cardValue;
    public bool isFirstCard;
    public Sprite blackCard;
    public PlayingCard myCard;
    
    public void SetCard(PlayingCard card)
    {
        myCard = card;
        cardValue = card.cardValue;
        if (isFirstCard)
        {
            cardSprite.sprite = blackCard;
        }
        else
        {
            cardSprite.sprite = card.cardSprite;
        }
        this.gameObject.SetActive(true);
    }

    public void OpenForceCard()
    {
        cardSprite.sprite = myCard.cardSprite;
    }
}
