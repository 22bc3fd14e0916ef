using UnityEngine;

/// <summary>
/// Generate some random items and equip them on app start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	/// <summary>
	/// Runs once: it equips whatever resolves, then removes this component even when the list is
	/// null or empty.
	/// </summary>
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Get or add an InvEquipment component
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// The integer Random.Range excludes 12, so quality ranges from 0 to 11.
			const int highestQuality = 12;

			// Run through all the item IDs and equip the relevant items
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				// IDs not found in the database are logged and skipped. The remaining items are
				// still equipped.
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					// Create a new item
					InvGameItem item = new InvGameItem(id, baseItem);

					// Set its quality and item level
					item.quality = (InvGameItem.Quality)Random.Range(0, highestQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

					// Finally, equip this item
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// We don't need this item slot generator any longer
		Destroy(this);
	}
}
