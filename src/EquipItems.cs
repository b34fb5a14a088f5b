using UnityEngine;

/// <summary>
/// Simple example script showing how to randomly equip items at start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	/// <summary>
	/// Equips the listed items once, adds an InvEquipment if none exists, then removes only this
	/// script.
	/// </summary>
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment ie = GetComponent<InvEquipment>();
			if (ie == null) ie = gameObject.AddComponent<InvEquipment>();

			// The integer Random.Range excludes 12, so qualities 0–11 are rolled.
			int itemQualities = 12;     // The remaining qualities should be unlockable in-game

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				// Unknown IDs are logged and skipped, and the remaining items are still equipped.
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					// Create a new item instance
					InvGameItem gi = new InvGameItem(id, bi);
				    
					// Gotta have some variety, -- completely randomize the color, item level, + quality
					gi.quality = (InvGameItem.Quality)Random.Range(0, itemQualities);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

					ie.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		Destroy(this);
	}
}
