/*
 * Ties a cardboard box to a save slot: shortly after enabling, it claims the first unclaimed
 * CardboardSaver, and after a load it re-links the slot and, two seconds later, restores the item
 * by its saved name.
 */
using UnityEngine;

public class Cardboard : MonoBehaviour
{
	public Item cardboardItem;

	public CardboardSaver saveSlot;

	private void OnEnable()
	{
		Invoke("SaveCardboard", 0.1f);
	}

	public void OpenedBox()
	{
		saveSlot.DeletedObject();
	}

	public void SaveCardboard()
	{
		// Skipped once a slot is held, so re-enabling never claims a second one.
		if (saveSlot == null)
		{
			foreach (CardboardSaver cardboardSaveSlot in SaveManager.Instance.cardboardSaveSlots)
			{
				if (!cardboardSaveSlot.itemSaved)
				{
					saveSlot = cardboardSaveSlot;
					cardboardSaveSlot._itemID = cardboardItem.itemName;
					cardboardSaveSlot.item = transform;
					cardboardSaveSlot.itemSaved = true;
					break;
				}
			}
		}
	}

	public void Loaded()
	{
		Invoke("loaded", 2f);
		saveSlot.item = transform;
	}

	private void loaded()
	{
		if (saveSlot != null)
		{
			foreach (Item allItem in AllGameObjets.Instance.allItems)
			{
				if (allItem.itemName == saveSlot._itemID)
				{
					cardboardItem = allItem;
					break;
				}
			}
		}
	}
}
