// Stand-in for the Unity engine's services: Time, Application, PlayerPrefs, Resources, Debug, Input,
// Screen, GUI, Physics, WWW, the Android bridge and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float frame)
		{
			unscaledDeltaTime = frame;
			deltaTime = frame * scale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}

		internal static void Reset()
		{
			scale = 1f;
			deltaTime = unscaledDeltaTime = time = timeSinceLevelLoad = 0f;
		}
	}

	public enum SystemLanguage { English, French, Chinese, Arabic, Spanish, German, Japanese, Russian, Italian, Portuguese, Korean, Unknown }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int loadedLevel { get { return EngineLoop.loadedLevel; } }
		public static string loadedLevelName { get { return EngineLoop.loadedLevelName; } }
		public static void LoadLevel(int index) { EngineLoop.LoadScene(index); }
		public static void LoadLevel(string name) { EngineLoop.LoadScene(name); }
		/// <summary>
		/// Loads at once and returns nothing here, where Unity returns an AsyncOperation and
		/// finishes the load over later frames.
		/// </summary>
		public static void LoadLevelAsync(int index) { EngineLoop.LoadScene(index); }
		public static void LoadLevelAsync(string name) { EngineLoop.LoadScene(name); }
		/// <summary>
		/// Only prints the address, where Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineLoop.quitRequested = true;
		}
	}

	// Keys and values kept in a file, written on Save.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(path)) return values;
				foreach (string line in File.ReadAllLines(path))
				{
					string[] parts = line.Split('\t');
					if (parts.Length != 3) continue;
					string key = Unescape(parts[1]), text = Unescape(parts[2]);
					if (parts[0] == "i") values[key] = int.Parse(text);
					else if (parts[0] == "f") values[key] = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
					else values[key] = text;
				}
				return values;
			}
		}

		// Forgets what was read, so the next access reads the file again, as a new run of the game does.
		public static void Reload() { values = null; }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
			}
			return b.ToString();
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T t ? t : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = pair.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : pair.Value.ToString();
				b.Append(kind).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			File.WriteAllText(path, b.ToString());
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return EngineLoop.LoadResource(path); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum KeyCode { Escape }

	// Keys, buttons and axes the example presses; a key or button counts as down for one frame.
	public static class Input
	{
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static void Press(string name) { down.Add(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }

		public static bool GetKeyDown(KeyCode key) { return Down(key.ToString()); }
		public static bool GetButtonDown(string name) { return Down(name); }
		/// <summary>
		/// True only in the frame a Press names "Mouse" plus the number, where Unity's
		/// GetMouseButton stays true for as long as the button is held.
		/// </summary>
		public static bool GetMouseButton(int button) { return Down("Mouse" + button); }

		public static float GetAxis(string name)
		{
			float value;
			return axes.TryGetValue(name, out value) ? value : 0f;
		}

		static bool Down(string name)
		{
			return down.Contains(name);
		}

		internal static void EndFrame()
		{
			down.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			axes.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	// Immediate-mode GUI: a button returns true in the frame the example clicks its text.
	public static class GUI
	{
		static readonly HashSet<string> clicks = new HashSet<string>();

		public static void Click(string text) { clicks.Add(text); }
		/// <summary>
		/// The rectangle is ignored and Remove makes a click count once, so a second button with
		/// the same text in that frame gets false; Unity tests the mouse against the rectangle
		/// instead.
		/// </summary>
		public static bool Button(Rect position, string text) { return clicks.Remove(text); }
		/// <summary>
		/// Slider and scroll view hand back the value they are given, so neither can change through
		/// input here, unlike Unity.
		/// </summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
		public static void EndScrollView() { }
		internal static void EndFrame() { clicks.Clear(); }
	}

	public struct RaycastHit
	{
		public float distance;
		public Transform transform;
		public Vector3 point;
	}

	// The scenes hold no colliders, so no ray hits anything.
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance);
		}
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemy" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Fetches http(s) with HttpClient or reads file://; a coroutine yielding it waits for the answer
	// while frames go on.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly System.Threading.Tasks.Task<string> request;
		string result = string.Empty;
		string failure;
		bool finished;

		public WWW(string url)
		{
			try
			{
				if (url != null && url.StartsWith("file://")) result = File.ReadAllText(new Uri(url).LocalPath);
				else request = client.GetStringAsync(url);
				finished = request == null;
			}
			catch (Exception e)
			{
				failure = e.Message;
				finished = true;
			}
		}

		// Whether the answer has come, waiting for it at most the time given.
		internal bool Wait(float seconds) { return finished || ((IAsyncResult)request).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(seconds)); }

		void Finish()
		{
			if (finished) return;
			try { result = request.GetAwaiter().GetResult(); }
			catch (Exception e) { failure = e.Message; }
			finished = true;
		}

		public string text { get { Finish(); return failure == null ? result : string.Empty; } }
		public string error { get { Finish(); return failure; } }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	// An Android device with no other apps installed.
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		/// <summary>
		/// Only these two methods give an object; any other call returns default(T) without
		/// reaching Java, unlike Unity's bridge.
		/// </summary>
		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getPackageManager") return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			if (methodName == "getInstalledPackages") return (T)(object)new AndroidJavaObject("java.util.List");
			return default(T);
		}

		public T Get<T>(string fieldName) { return default(T); }

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	// Java calls an interface method by name; Invoke does what that call does.
	public class AndroidJavaProxy
	{
		public readonly string javaInterface;
		public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

		/// <summary>
		/// Always returns null and drops what the matched method returns, where Unity passes that
		/// result back to the Java caller.
		/// </summary>
		public virtual AndroidJavaObject Invoke(string methodName, object[] args)
		{
			System.Reflection.MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, args.Length);
			if (m != null) m.Invoke(this, args);
			return null;
		}
	}

	/// <summary>
	/// These attributes only let scripts compile; RequireComponent adds nothing here, where Unity
	/// adds the named component along with the script.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class ExecuteInEditMode : Attribute { }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName)
		{
			return CustomEvent(customEventName, new Dictionary<string, object>());
		}

		/// <summary>
		/// Prints the event and always returns Ok, where Unity sends it to its analytics service.
		/// </summary>
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> parts = new List<string>();
			foreach (KeyValuePair<string, object> pair in eventData) parts.Add(pair.Key + "=" + pair.Value);
			Console.WriteLine("Analytics event: " + customEventName + (parts.Count > 0 ? " {" + string.Join(", ", parts) + "}" : string.Empty));
			return AnalyticsResult.Ok;
		}
	}
}
