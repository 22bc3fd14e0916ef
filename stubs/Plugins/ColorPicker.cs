// Stand-in for the colour picker plug-in: asks its receiver for the colour on start, and tints the
// receiver when a hue is picked (SetHue, which the hue strip broadcasts).
using UnityEngine;

public class ColorPicker : MonoBehaviour
{
	public GameObject receiver;
	public Color color = Color.white;

	void Start()
	{
		if (receiver != null) receiver.SendMessage("OnGetColor", this);
	}

	public void NotifyColor(Color value) { color = value; }

	void SetHue(float hue)
	{
		color = new HSBColor(hue, 1f, 1f).ToColor();
		if (receiver != null) receiver.SendMessage("OnSetColor", color);
	}
}

public struct HSBColor
{
	public float h, s, b;

	public HSBColor(float h, float s, float b)
	{
		this.h = h;
		this.s = s;
		this.b = b;
	}

	public Color ToColor()
	{
		float sector = Mathf.Repeat(h, 1f) * 6f;
		int i = Mathf.FloorToInt(sector) % 6;
		float f = sector - Mathf.FloorToInt(sector);
		float p = b * (1f - s), q = b * (1f - s * f), t = b * (1f - s * (1f - f));
		switch (i)
		{
			case 0: return new Color(b, t, p);
			case 1: return new Color(q, b, p);
			case 2: return new Color(p, b, t);
			case 3: return new Color(p, q, b);
			case 4: return new Color(t, p, b);
			default: return new Color(b, p, q);
		}
	}
}
