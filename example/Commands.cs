// The player's input as typed commands, and the screens as printed text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;

public static class Commands
{
	// Runs one command line; false once the game has quit.
	public static bool Run(string line)
	{
		// Splits into at most four words, so the fourth keeps the rest of the line with its
		// spaces: "tap Menu Open a b" gives "tap", "Menu", "Open" and "a b".
		string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		// A blank line runs nothing and only reports whether a quit is already pending.
		if (words.Length == 0) return !EngineLoop.quitRequested;
		// The line after the command word, trimmed, for commands whose argument may contain
		// spaces.
		string rest = line.Trim().Length > words[0].Length ? line.Trim().Substring(words[0].Length).Trim() : string.Empty;
		switch (words[0])
		{
			case "wait": EngineLoop.RunSeconds(Number(words[1])); break;
			case "show": Console.Write(Screens()); break;
			case "tap": Tap(words[1], words[2], words.Length > 3 ? words[3] : null); break;
			// The text is cut from rest rather than taken from words, so it keeps its inner
			// spaces: "type Menu.nameLabel Big Joe" types "Big Joe" into Menu.nameLabel.
			case "type": TypeText(words[1], words.Length > 2 ? rest.Substring(words[1].Length).Trim() : string.Empty); break;
			case "key": Input.Press(words[1]); break;
			// The axis name is everything before the last space and the value is the final word,
			// so a name may contain spaces: "axis Mouse X 0.5" sets "Mouse X" to 0.5.
			case "axis": Input.SetAxis(rest.Substring(0, rest.LastIndexOf(' ')), Number(rest.Substring(rest.LastIndexOf(' ') + 1))); break;
			case "gui": GUI.Click(rest); break;
			case "level": LevelsMap.TapLevel(int.Parse(words[1])); break;
			// A numeric argument loads by build index, and anything else loads by scene name.
			case "scene": if (int.TryParse(rest, out int index)) Application.LoadLevel(index); else Application.LoadLevel(rest); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		// Read after the command has run, so the result reflects whatever that command changed.
		return !EngineLoop.quitRequested;
	}

	/// <summary>
	/// Invariant culture, so "0.5" reads the same in every locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static IEnumerable<GameObject> ActiveObjects()
	{
		foreach (GameObject root in EngineLoop.Roots())
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
				yield return t.gameObject;
	}

	/// <summary>
	/// Matches the simple name of the component's class or of any of its base classes, and returns
	/// the first match in traversal order, or null when nothing matches.
	/// </summary>
	public static Component Find(string typeName)
	{
		foreach (GameObject go in ActiveObjects())
			foreach (Component c in go.GetComponents<Component>())
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == typeName) return c;
		return null;
	}

	// A button press as NGUI delivers it: the method on the live component of that type, or the
	// OnClick message to the object of that name.
	static void Tap(string target, string method, string argument)
	{
		// Component type names win over object names. Only when no component matches is the target
		// looked up as an object name; the method is then sent as a message and the argument is
		// ignored.
		Component component = Find(target);
		if (component == null)
		{
			GameObject go = GameObject.Find(target);
			if (go == null) { Console.WriteLine("nothing to tap: " + target); return; }
			go.SendMessage(method, null, SendMessageOptions.DontRequireReceiver);
			return;
		}
		// Picks the method by parameter count: zero without an argument, one with it.
		MethodInfo m = EngineLoop.FindMethod(component.GetType(), method, argument == null ? 0 : 1);
		if (m == null) { Console.WriteLine("no " + method + " on " + target); return; }
		// The single text argument is converted to the type of the first parameter.
		object[] args = argument == null ? null : new[] { Convert(argument, m.GetParameters()[0].ParameterType) };
		// An exception thrown by the invoked method arrives wrapped, so the inner exception is
		// printed and the game loop carries on.
		try { m.Invoke(component, args); }
		catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace); }
	}

	static object Convert(string text, Type type)
	{
		// A GameObject parameter resolves to an existing object of that name, or to a new empty
		// object with that name.
		if (type == typeof(GameObject)) return GameObject.Find(text) ?? new GameObject(text);
		if (type == typeof(int)) return int.Parse(text);
		if (type == typeof(float)) return Number(text);
		if (type == typeof(bool)) return bool.Parse(text);
		// The number fills only x: "2.5" becomes (2.5, 0, 0).
		if (type == typeof(Vector3)) return new Vector3(Number(text), 0, 0);
		return text;
	}

	// Text typed into an input label, or a toggle set on or off.
	static void TypeText(string target, string text)
	{
		// The target is "Type.field": "HUDMenu.RoundTime" finds the HUDMenu component and reads
		// its public RoundTime field.
		string[] parts = target.Split('.');
		Component component = Find(parts[0]);
		FieldInfo field = component == null ? null : component.GetType().GetField(parts[1]);
		object widget = field == null ? null : field.GetValue(component);
		// A label takes the text as it is. A toggle needs text that bool.Parse accepts, such as
		// "true" or "false".
		if (widget is UILabel label) label.text = text;
		else if (widget is UIToggle toggle) toggle.value = bool.Parse(text);
		else Console.WriteLine("nothing to type into: " + target);
	}

	// Every live screen: each active script's labels, sprites, sliders and toggles by field name, and
	// each object's animation.
	public static string Screens()
	{
		StringBuilder b = new StringBuilder();
		foreach (GameObject root in EngineLoop.Roots())
		{
			if (!root.activeInHierarchy) continue;
			StringBuilder screen = new StringBuilder();
			// Every object is scanned once for each root, and only those under the current root
			// are kept, so the output is grouped by screen.
			foreach (GameObject go in ActiveObjects())
			{
				if (go.transform.root != root.transform) continue;
				foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
				{
					if (!script.enabled) continue;
					List<string> values = new List<string>();
					foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						object value = f.GetValue(script);
						// Array fields are listed per element with their index, for example
						// flags[3]=spriteName.
						if (value is Array items)
						{
							for (int i = 0; i < items.Length; i++)
							{
								string shown = Shown(items.GetValue(i));
								if (shown != null) values.Add(f.Name + "[" + i + "]=" + shown);
							}
						}
						else
						{
							string shown = Shown(value);
							if (shown != null) values.Add(f.Name + "=" + shown);
						}
					}
					// A script gets a line only if at least one of its fields gave a shown value.
					if (values.Count > 0) screen.Append("  ").Append(script.GetType().Name).Append(": ").Append(string.Join(", ", values)).Append('\n');
				}
				// The object's animation: the state its animator plays and the bools set, or the clip it plays.
				Animator animator = go.GetComponent<Animator>();
				if (animator != null) screen.Append("  ").Append(go.name).Append(": animator=").Append(animator.Shown()).Append('\n');
				Animation animation = go.GetComponent<Animation>();
				if (animation != null && !string.IsNullOrEmpty(animation.playing)) screen.Append("  ").Append(go.name).Append(": animation=").Append(animation.playing).Append('\n');
			}
			// A root's header is written only when something under it was shown.
			if (screen.Length > 0) b.Append("[").Append(root.name).Append("]\n").Append(screen);
		}
		return b.ToString();
	}

	static string Shown(object widget)
	{
		// A GameObject field stands for its label, or for its sprite when it has no label.
		if (widget is GameObject go) widget = (object)go.GetComponent<UILabel>() ?? go.GetComponent<UISprite>();
		Component c = widget as Component;
		// Anything that isn't a component, or sits on an object inactive in the hierarchy, returns
		// null, so the caller leaves that field out.
		if (c == null || c.gameObject == null || !c.gameObject.activeInHierarchy) return null;
		if (widget is UILabel label) return "\"" + label.text + "\"";
		if (widget is UISprite sprite) return sprite.spriteName;
		// Two decimals: a value of 0.5 shows as "0.50".
		if (widget is UIProgressBar bar) return bar.value.ToString("0.00", CultureInfo.InvariantCulture);
		if (widget is UIToggle toggle) return toggle.value ? "on" : "off";
		return null;
	}
}
