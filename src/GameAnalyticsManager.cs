/*
 * Sends a named custom event, without parameters, to Unity Analytics.
 */
using UnityEngine.Analytics;

public class GameAnalyticsManager
{
	public static void SendCustomEvent(string eventName)
	{
		Analytics.CustomEvent(eventName);
	}
}
