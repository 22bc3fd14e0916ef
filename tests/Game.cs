// Starts the game the way the example does, with fresh saved data and the game's statics as a new
// process has them, and plays it with the example's typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static readonly List<KeyValuePair<FieldInfo, object>> statics = new List<KeyValuePair<FieldInfo, object>>();

	// The statics are read before any test runs, as a new process of the game has them.
	[ModuleInitializer]
	internal static void ReadStatics() { }

	static Game()
	{
		foreach (Type type in typeof(GameConstants).Assembly.GetTypes())
		{
			if (type.Namespace == "UnityEngine" || type.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral) statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
		}
	}

	static object Copy(object value)
	{
		if (value is IList list && !(value is Array))
		{
			IList copy = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list) copy.Add(item);
			return copy;
		}
		return value;
	}

	// The game as it starts the first time on a new device, run up to its main menu. Whatever the
	// test changes before the start (saved data, settings) is done in before.
	public static void Start(Action before = null)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "boxing-tests-prefs-" + Environment.ProcessId + ".txt");
		File.Delete(PlayerPrefs.path);
		Boot(before);
	}

	// The game started again on the same device after a normal quit: saved data stays.
	public static void Restart()
	{
		PlayerPrefs.Save();
		Boot(null);
	}

	static void Boot(Action before)
	{
		foreach (KeyValuePair<FieldInfo, object> s in statics)
		{
			if (s.Key.IsInitOnly && s.Value is IList saved && !(saved is Array))
			{
				IList live = (IList)s.Key.GetValue(null);
				live.Clear();
				foreach (object item in saved) live.Add(item);
			}
			else if (!s.Key.IsInitOnly) s.Key.SetValue(null, Copy(s.Value));
		}
		PlayerPrefs.Reload();
		UnityEngine.Random.InitState(7);
		if (before != null) before();
		GameSetup.Start();
		Run("wait 6");
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	// What the game prints while the action runs.
	public static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { action(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	public static T Screen<T>() where T : Component
	{
		return (T)Commands.Find(typeof(T).Name);
	}
}
