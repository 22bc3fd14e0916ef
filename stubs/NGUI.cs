// Stand-in for NGUI: widgets keep the values the scripts set, tweens and the typewriter do nothing
// visible, and localization shows each key itself, as no language text is loaded; the selected
// language is kept in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIProgressBar : MonoBehaviour
{
	float current = 1f;

	public float value
	{
		get { return current; }
		set { current = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
}

public class UITweener : MonoBehaviour
{
	public void Play() { enabled = true; }
	public void ResetToBeginning() { }
}

public class TweenScale : UITweener { }
public class TweenColor : UITweener { }
public class TweenRotation : UITweener { }

public class TypewriterEffect : MonoBehaviour
{
	public void ResetToBeginning() { }
}

public class UILocalize : MonoBehaviour
{
	public string key;

	void Start() { OnLocalize(); }

	void OnLocalize()
	{
		UILabel label = GetComponent<UILabel>();
		if (!string.IsNullOrEmpty(key) && label != null) label.text = Localization.Get(key);
	}
}

public static class Localization
{
	static string selected;

	// The selected language is kept in PlayerPrefs and read back on first use.
	public static string language
	{
		get { return selected ?? (selected = PlayerPrefs.GetString("Language", "English")); }
		set { LoadAndSelect(value); }
	}

	public static void LoadAndSelect(string value)
	{
		selected = value;
		PlayerPrefs.SetString("Language", value);
		foreach (UILocalize item in Object.FindObjectsOfType<UILocalize>()) item.SendMessage("OnLocalize");
	}

	public static string Get(string key) { return key; }
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Boots }
	public int id16;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Common, Rare, Epic }
	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	// Puts the item in the slot and hands back what was there.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		if (item == null) items.Remove(slot);
		else items[slot] = item;
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return items.TryGetValue(slot, out item) ? item : null;
	}
}

public class InvDatabase : MonoBehaviour
{
	public static readonly List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id16 == id) return item;
		return null;
	}
}

// A slot button: a click swaps the item in hand with the one in the slot.
public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem inHand;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { inHand = Replace(inHand); }
}
