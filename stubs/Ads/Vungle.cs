// Stand-in for the Vungle SDK: a network that fills every request, prints what it shows and completes a shown video.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs : EventArgs
{
	public bool IsCompletedView { get; set; }
}

public static class Vungle
{
	static readonly HashSet<string> available = new HashSet<string>();

	public static event Action<string> onAdStartedEvent;
	public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<string, bool> adPlayableEvent;
	public static event Action<string> onLogEvent;
	public static event Action onInitializeEvent;

	// Initialization ends on the next frame, and then every placement handed in has an ad loaded.
	public static void init(string appId, string[] placements)
	{
		Debug.Log("Vungle initialized: app " + appId + ", placements " + string.Join(", ", placements));
		EngineLoop.Post(() => {
			if (onLogEvent != null)
				onLogEvent("Vungle initialized: " + appId);
			if (onInitializeEvent != null)
				onInitializeEvent();
			foreach (string placement in placements)
				Fill(placement);
		});
	}

	public static void loadAd(string placementId)
	{
		EngineLoop.Post(() => Fill(placementId));
	}

	static void Fill(string placementId)
	{
		available.Add(placementId);
		if (adPlayableEvent != null)
			adPlayableEvent(placementId, true);
	}

	public static bool isAdvertAvailable(string placementId)
	{
		return available.Contains(placementId);
	}

	// The video plays to its end before playAd returns; an ad plays once.
	public static void playAd(string placementId)
	{
		if (!available.Remove(placementId)) {
			Debug.LogWarning("Vungle has no ad loaded for placement " + placementId);
			return;
		}
		Debug.Log("Vungle video shown: " + placementId);
		if (onAdStartedEvent != null)
			onAdStartedEvent(placementId);
		if (onAdFinishedEvent != null)
			onAdFinishedEvent(placementId, new AdFinishedEventArgs { IsCompletedView = true });
	}
}
