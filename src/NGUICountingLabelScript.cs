using UnityEngine;

/// <summary>
/// Counts its label up from zero to endingValue in about a second.
/// </summary>
public class NGUICountingLabelScript : MonoBehaviour
{
	public int endingValue;
	private float shownValue;

	void Update()
	{
		if (shownValue >= endingValue)
			return;
		shownValue = Mathf.Min(endingValue, shownValue + Mathf.Max(endingValue, 1) * Time.unscaledDeltaTime);
		GetComponent<UILabel>().text = "" + (int)shownValue;
	}
}
