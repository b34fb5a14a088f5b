using UnityEngine;

/// <summary>
/// Item storage is capable of containing items, providing slots to put them into.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index of the cell inside storage.
	/// </summary>
	public int slot;

	/// <summary>
	/// Without storage the slot is empty, and Replace returns the item it was given.
	/// </summary>
	override protected InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	override protected InvGameItem Replace (InvGameItem item)
	{
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
