// Stand-in for the levels map plug-in: each player's stars per level in PlayerPrefs; a tap on a
// reached level raises LevelSelected and LevelReached.
using System;
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public class LevelReachedEventArgs : EventArgs
	{
		public int Number { get; private set; }
		public LevelReachedEventArgs(int number) { Number = number; }
	}

	public static class PlayerPrefsMapProgressManager
	{
		public static int PlayerNumber = 1;

		static string Key(int level) { return "Player" + PlayerNumber + "_Level" + level + "_Stars"; }

		public static int LoadLevelStarsCount(int level) { return PlayerPrefs.GetInt(Key(level), 0); }

		public static void SaveLevelStarsCount(int level, int starsCount)
		{
			PlayerPrefs.SetInt(Key(level), starsCount);
			PlayerPrefs.Save();
		}
	}

	public static class LevelsMap
	{
		public static event EventHandler<LevelReachedEventArgs> LevelSelected;
		public static event EventHandler<LevelReachedEventArgs> LevelReached;

		public static bool IsStarsEnabled() { return true; }
		public static bool GetIsConfirmationEnabled() { return false; }

		public static void CompleteLevel(int number) { CompleteLevel(number, 1); }

		// A level keeps the best stars it was completed with.
		public static void CompleteLevel(int number, int starsCount)
		{
			if (starsCount > PlayerPrefsMapProgressManager.LoadLevelStarsCount(number))
				PlayerPrefsMapProgressManager.SaveLevelStarsCount(number, starsCount);
		}

		// The first level and every level after a completed one are reached.
		public static bool IsLevelReached(int number)
		{
			return number == 1 || PlayerPrefsMapProgressManager.LoadLevelStarsCount(number - 1) > 0;
		}

		// The player taps a level on the map.
		public static void TapLevel(int number)
		{
			if (!IsLevelReached(number)) return;
			LevelReachedEventArgs args = new LevelReachedEventArgs(number);
			if (LevelSelected != null) LevelSelected(null, args);
			if (LevelReached != null) LevelReached(null, args);
		}
	}
}
