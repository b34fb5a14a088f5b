// Stand-in for NGUI's inventory example classes, written from the calls of EquipItems, EquipRandomItem, InvAttachmentPoint and the item slots.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { Weapon, Shield, Head, Body }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Poor, Common, Fine, Good, Great, Rare, Choice, Prime, Noble, Heroic, Mythic, Unique }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem (int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}
}

public class InvDatabase : MonoBehaviour
{
	/// <summary>
	/// Every enabled database.
	/// </summary>

	static public List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	static public InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip (InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Stores the item in the slot, puts its model on each attachment point of that slot and hands
	/// back the item that was there.
	/// </summary>

	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;

		foreach (Transform child in transform)
		{
			InvAttachmentPoint ap = child.GetComponent<InvAttachmentPoint>();
			if (ap != null && ap.slot == slot) ap.Attach(item != null ? item.baseItem.attachment : null);
		}
		return prev;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		mItems.TryGetValue(slot, out item);
		return item;
	}
}

public class UIItemStorage : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[4];

	public InvGameItem GetItem (int slot) { return mItems[slot]; }

	public InvGameItem Replace (int slot, InvGameItem item)
	{
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>
	/// The item held on the cursor, shared by all slots.
	/// </summary>

	static InvGameItem mDraggedItem;

	abstract protected InvGameItem observedItem { get; }

	abstract protected InvGameItem Replace (InvGameItem item);

	protected void OnClick () { mDraggedItem = Replace(mDraggedItem); }

	protected void Update ()
	{
		InvGameItem item = observedItem;
		GetComponent<UILabel>().text = (item != null) ? item.baseItem.name : "";
	}
}
