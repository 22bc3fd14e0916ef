// Stand-in for the Unity player loop: the world of live objects, their lifecycle messages, Invoke,
// coroutines, scene loading, prefab assets and Resources, stepped 30 frames a game second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> liveObjects = new List<GameObject>();
		static readonly List<GameObject> builtObjects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, Func<Object>> resourceMakers = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Action> posted = new List<Action>();
		static int suspended;
		static bool buildingAssets;
		static object pendingScene;

		public static readonly List<string> errors = new List<string>();
		public static bool quitRequested;
		public static int loadedLevel = -1;
		public static string loadedLevelName = string.Empty;

		class Invocation { public MonoBehaviour target; public string method; public float time; public float repeat; }

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator root;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object waitFor;
			public float resumeAt;
		}

		// ---- the world ----

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void AddResource(string path, Func<Object> make) { resourceMakers[path] = make; }

		// Builds an object tree that is a prefab or other asset: it is never live and never wakes.
		public static T BuildAsset<T>(Func<T> build)
		{
			bool was = buildingAssets;
			buildingAssets = true;
			try { return build(); }
			finally { buildingAssets = was; }
		}

		internal static Object LoadResource(string path)
		{
			Object asset;
			if (resources.TryGetValue(path, out asset)) return asset;
			Func<Object> make;
			if (resourceMakers.TryGetValue(path, out make)) asset = make();
			else asset = new Texture2D { name = path };
			// A path with no maker gives a blank Texture2D named after the path, where Unity's
			// Resources.Load gives null. The result is cached until Reset, so every load of one
			// path returns the same object.
			resources[path] = asset;
			return asset;
		}

		internal static void Register(GameObject go)
		{
			if (buildingAssets) return;
			go.live = true;
			liveObjects.Add(go);
			if (suspended > 0) builtObjects.Add(go);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			for (int i = 0; i < liveObjects.Count; i++) yield return liveObjects[i];
		}

		public static void Reset()
		{
			foreach (GameObject go in liveObjects.ToArray()) { go.destroyed = true; go.live = false; }
			liveObjects.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			posted.Clear();
			resources.Clear();
			errors.Clear();
			pendingScene = null;
			quitRequested = false;
			loadedLevel = -1;
			loadedLevelName = string.Empty;
			Time.Reset();
			Input.Reset();
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in liveObjects.ToArray())
				if (go.activeInHierarchy)
				{
					if (type.IsInstanceOfType(go)) return go;
					Component c = go.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}

		// Roots of the live world, for printing screens.
		public static GameObject[] Roots()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in liveObjects)
				if (!go.destroyed && go.transform.parent == null) list.Add(go);
			return list.ToArray();
		}

		// ---- lifecycle ----

		public static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name + ":" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static bool Call(Component target, string method) { return Call(target, method, 0, null); }

		static bool Call(Component target, string method, int parameters, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), method, parameters);
			if (m == null) return false;
			object result = Run(() => m.Invoke(target, parameters == 0 ? null : new object[] { value }));
			if (result is IEnumerator routine && target is MonoBehaviour owner) StartCoroutine(owner, routine);
			return true;
		}

		static object Run(Func<object> action)
		{
			try { return action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
				errors.Add(text);
				Console.WriteLine(text);
				return null;
			}
		}

		internal static void Guard(Action action) { Run(() => { action(); return null; }); }

		internal static bool SendToObject(GameObject go, string method, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				if (value != null && FindMethod(c.GetType(), method, 1) != null) received |= Call(c, method, 1, value);
				else if (FindMethod(c.GetType(), method, 0) != null) received |= Call(c, method, 0, null);
				else received |= Call(c, method, 1, value);
			}
			return received;
		}

		// Sends Awake and OnEnable to what has become active under go.
		internal static void WakeUp(GameObject go)
		{
			if (suspended > 0 || !go.live) return;
			foreach (GameObject item in new List<GameObject>(go.transform.Hierarchy()))
			{
				foreach (Component c in item.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || b.destroyed || !item.activeInHierarchy) continue;
					if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
					if (b.enabled && !b.enableSent && item.activeInHierarchy && !b.destroyed) { b.enableSent = true; Call(b, "OnEnable"); }
				}
			}
		}

		// Sends OnDisable to what has become inactive under go and ends its coroutines.
		internal static void PutToSleep(GameObject go)
		{
			foreach (GameObject item in new List<GameObject>(go.transform.Hierarchy()))
			{
				if (item.activeInHierarchy) continue;
				foreach (Component c in item.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null) continue;
					routines.RemoveAll(r => r.owner == b);
					if (b.enableSent) { b.enableSent = false; Call(b, "OnDisable"); }
				}
			}
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (!b.awoken || b.owner == null || !b.owner.activeInHierarchy || b.enableSent == value) return;
			b.enableSent = value;
			Call(b, value ? "OnEnable" : "OnDisable");
		}

		static void CallAll(string method)
		{
			foreach (GameObject go in liveObjects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.started && b.enabled && !b.destroyed && go.activeInHierarchy) Call(b, method);
				}
			}
		}

		static void StartPending()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				bool any = false;
				foreach (GameObject go in liveObjects.ToArray())
				{
					if (go.destroyed || go.destroyPending || !go.activeInHierarchy) continue;
					foreach (Component c in go.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b == null || b.started || !b.awoken || !b.enabled || b.destroyed || !go.activeInHierarchy) continue;
						b.started = true;
						any = true;
						Call(b, "Start");
					}
				}
				if (!any) return;
			}
		}

		// ---- Instantiate and Destroy ----

		internal static Object Instantiate(Object original)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// An asset that is not a GameObject or component is copied field by field, so its
				// reference fields are shared. A cloned Material keeps the original's colour
				// table, and SetColor on either shows on both, unlike Unity's independent copy.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.destroyed = false;
				copy.destroyPending = false;
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			suspended++;
			GameObject clone;
			try
			{
				clone = CloneTree(source, null, map);
				clone.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
					if (pair.Key is Component c && !(c is Transform))
					{
						CopyFields(c, (Component)pair.Value, map);
						((Component)pair.Value).CopyStateFrom(c);
					}
			}
			finally { suspended--; }
			if (suspended == 0) builtObjects.Clear();
			if (clone.activeSelf) WakeUp(clone);
			return original is GameObject ? clone : map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			t.parentTransform = parent;
			if (parent != null) parent.children.Add(t);
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.owner = copy;
				if (c is Behaviour b) ((Behaviour)d).enabledFlag = b.enabledFlag;
				copy.components.Add(d);
				map[c] = d;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Every field of the component and of its base classes down to Behaviour is copied,
			// private and unserialized ones too, while Unity's Instantiate copies only serialized
			// fields. References into the cloned tree are pointed at the clones.
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (Object.IsNull(obj) || obj.destroyPending) return;
			GameObject go = obj as GameObject;
			if (go != null && !go.live) return;
			if (obj is Component c && (c.owner == null || !c.owner.live)) return;
			if (delay <= 0f) obj.destroyPending = true;
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) { go.activeSelfFlag = false; PutToSleep(go); }
				foreach (GameObject item in new List<GameObject>(go.transform.Hierarchy()))
				{
					foreach (Component c in item.components.ToArray())
					{
						if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
						Forget(c);
					}
					item.destroyed = true;
					liveObjects.Remove(item);
				}
				Transform t = go.transform;
				if (t.parentTransform != null) t.parentTransform.children.Remove(t);
				t.parentTransform = null;
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is Behaviour b)
				{
					if (b.enableSent) { b.enableSent = false; Call(b, "OnDisable"); }
					if (b.awoken) Call(b, "OnDestroy");
				}
				c.owner.components.Remove(c);
				Forget(c);
			}
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			invokes.RemoveAll(i => i.target == c);
			routines.RemoveAll(r => r.owner == c);
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// ---- Invoke and coroutines ----

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.time > Time.time + 1e-4f || !invokes.Contains(i)) continue;
				if (i.repeat > 0f) i.time += i.repeat;
				else invokes.Remove(i);
				if (i.target.destroyed) continue;
				if (!Call(i.target, i.method))
					Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { owner = owner, root = routine };
			r.stack.Push(routine);
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Routine r in routines.ToArray())
				if (r.owner == owner && (routine == null || r.root == routine))
					routines.Remove(r);
		}

		// Runs a coroutine to its next yield; false once it has ended.
		static bool Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more = false;
				bool failed = true;
				Guard(() => { more = top.MoveNext(); failed = false; });
				if (failed) { r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				object value = top.Current;
				if (value is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.waitFor = value;
				if (value is WaitForSeconds wait) r.resumeAt = Time.time + wait.seconds;
				return true;
			}
			return false;
		}

		static bool Ready(Routine r)
		{
			if (r.waitFor is WaitForSeconds) return Time.time + 1e-4f >= r.resumeAt;
			// Frames go on while a request is in flight; each gives it the frame's own time of real time,
			// as on a device, so a server that never answers costs the loader's wait, not the timeout.
			if (r.waitFor is WWW www) return www.Wait(Time.deltaTime);
			// Any other yielded value resumes on the next frame, including a Coroutine handle, so
			// waiting on another coroutine does not wait for it to end as it does in Unity.
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (Ready(r) && !Advance(r)) routines.Remove(r);
			}
		}

		// Runs an action at the start of the next frame, as an SDK hands callbacks to the main thread.
		public static void Post(Action action) { posted.Add(action); }

		// ---- frames and scenes ----

		public static void LoadScene(object nameOrIndex) { pendingScene = nameOrIndex; }

		public static void Boot(object nameOrIndex)
		{
			pendingScene = nameOrIndex;
			LoadPendingScene();
		}

		static void LoadPendingScene()
		{
			object request = pendingScene;
			pendingScene = null;
			int index = request is int n ? n : scenes.FindIndex(s => s.Key == (string)request);
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene '" + request + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject root in Roots())
				if (!root.keepOnLoad) DestroyNow(root);
			loadedLevel = index;
			loadedLevelName = scenes[index].Key;
			Time.timeSinceLevelLoad = 0f;
			suspended++;
			try { Guard(scenes[index].Value); }
			finally { suspended--; }
			List<GameObject> built = new List<GameObject>(builtObjects);
			builtObjects.Clear();
			foreach (GameObject go in built)
				if (go.transform.parent == null && go.live && !go.destroyed) WakeUp(go);
		}

		static void Frame()
		{
			Time.Advance(FrameTime);
			StartPending();
			foreach (Action action in posted.ToArray()) { posted.Remove(action); Guard(action); }
			// FixedUpdate runs exactly once a frame here, while Unity runs it on its own fixed
			// step, zero or more times a frame. OnGUI below likewise runs once a frame, while
			// Unity calls it for each GUI event.
			CallAll("FixedUpdate");
			CallAll("Update");
			RunInvokes();
			RunRoutines();
			foreach (GameObject go in liveObjects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Animator a in go.GetComponents<Animator>())
						if (a.enabled) a.Step(Time.deltaTime);
			CallAll("LateUpdate");
			CallAll("OnGUI");
			GUI.EndFrame();
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time + 1e-4f) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingScene != null) LoadPendingScene();
			Input.EndFrame();
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}
	}
}
