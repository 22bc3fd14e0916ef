using UnityEngine;

/// <summary>
/// When attached to a slot belonging to a sprite button, generates a random item and equips it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Does nothing without an equipment target or when database 0 has no items.
		if (equipment == null) return;
		// Only the first database is used. The item's position in that list is passed as its ID.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Random.Range excludes 12, giving qualities 0 to 11.
		const int highestQuality = 12;

		// Choose a random database item
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];

		// Create an item
		InvGameItem item = new InvGameItem(index, baseItem);

		// Randomize its quality and item level
		item.quality = (InvGameItem.Quality)Random.Range(0, highestQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Finally, equip this random item
		equipment.Equip(item);
	}
}
