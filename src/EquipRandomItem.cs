using UnityEngine;

/// <summary>
/// Simple example script showing a technique to randomly create an item and equip it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Each click equips a fresh random item. Nothing happens without equipment or when the list is
	/// empty.
	/// </summary>
	void OnClick ()
	{
		if (equipment == null) return;
		// Items are drawn only from the first database in InvDatabase.list.
		var items = InvDatabase.list[0].items;

		if (items.Count == 0)
		{
			return;
		}

		// Gotta have some variety, so completely randomize the color, item level, and quality
		int itemQualities = 12;     // The remaining qualities should be unlockable in-game

		// Choose a random item
		int index = Random.Range(0, items.Count);
		// The list index doubles as the ID of the new item instance.
		var item = items[index];

		// Create a new item instance
		InvGameItem newItem = new InvGameItem(index, item);

		// Random item parameters
		newItem.quality = (InvGameItem.Quality)Random.Range(0, itemQualities);
		newItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);

		equipment.Equip(newItem);
	}
}
