using UnityEngine;

/// <summary>
/// Equipment slot on the character.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	/// <summary>
	/// Selects which equipment position this element shows and replaces.
	/// </summary>
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Get the item the slot is observing.
	/// </summary>

	override protected InvGameItem observedItem
	{
		get
		{
			// With no equipment assigned, the slot shows as empty.
			if (equipment != null) return equipment.GetItem(slot);
			return null;
		}
	}

	/// <summary>
	/// Replace the equipment slot's item with the specified value.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no equipment, nothing is stored and the offered item is handed straight back.
		if (equipment != null) return equipment.Replace(slot, item);

		// If this code path happens, then this item slot was never used for equipment and should not be used as such
		return item;
	}
}
