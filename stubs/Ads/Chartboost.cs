// Stand-in for the Chartboost SDK: a network that fills every request and prints what it shows; the game
// listens to none of its callbacks.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class CBInPlay
	{
		readonly CBLocation location;

		internal CBInPlay(CBLocation location)
		{
			this.location = location;
		}

		public void show()
		{
			Debug.Log("Chartboost in-play video shown: " + location);
		}
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		static readonly HashSet<CBLocation> inPlays = new HashSet<CBLocation>();

		// The stand-in needs no account; it only prints what it was started with.
		public static void CreateWithAppId(string appId, string appSignature)
		{
			Debug.Log("Chartboost started: app " + appId + ", signature " + appSignature);
		}

		public static void cacheInterstitial(CBLocation location)
		{
			interstitials.Add(location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return interstitials.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (!interstitials.Remove(location)) {
				Debug.LogWarning("Chartboost has no interstitial cached at " + location);
				return;
			}
			Debug.Log("Chartboost interstitial shown: " + location);
		}

		public static void cacheInPlay(CBLocation location)
		{
			inPlays.Add(location);
		}

		// Hands out the cached in-play ad, or null when none is cached.
		public static CBInPlay getInPlay(CBLocation location)
		{
			if (!inPlays.Remove(location))
				return null;
			return new CBInPlay(location);
		}
	}
}
