// Stand-in for the Unity engine's built-in components and assets: Animator with its state machine
// behaviours, legacy Animation, audio, camera, character controller, physics bodies and renderers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }
	public class Avatar : Object { }
	public class AudioClip : Object { }
	public class Mesh : Object { }

	public struct AnimatorStateInfo
	{
		readonly string stateName;
		public readonly float normalizedTime;
		public readonly float length;

		internal AnimatorStateInfo(string stateName, float normalizedTime, float length)
		{
			this.stateName = stateName;
			this.normalizedTime = normalizedTime;
			this.length = length;
		}

		/// <summary>
		/// Only the bare state name matches here, while Unity's IsName also accepts the
		/// layer-qualified path, such as "Base Layer.Run".
		/// </summary>
		public bool IsName(string name) { return stateName == name; }
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	// Holds its parameters. A state whose bool parameter is set true is entered, its normalized time
	// runs with game time, and it is left when the bool goes false; with no such bool the animator
	// stands in "idle". The state machine behaviours attached to a state get its callbacks.
	public class Animator : Behaviour
	{
		class State
		{
			public string name;
			public float length = 1f;
			public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		}

		Dictionary<string, State> states = new Dictionary<string, State>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<string> raised = new List<string>();
		State current;
		float stateTime;
		public float speed = 1f;
		public Avatar avatar;
		public RuntimeAnimatorController runtimeAnimatorController;
		/// <summary>
		/// There is always one layer here, and SetLayerWeight and Rebind below do nothing, while in
		/// Unity the count comes from the controller and those calls change the animation.
		/// </summary>
		public int layerCount { get { return 1; } }

		public void AddState(string name, float length, params StateMachineBehaviour[] behaviours)
		{
			states[name] = new State { name = name, length = length, behaviours = new List<StateMachineBehaviour>(behaviours) };
		}

		State GetState(string name)
		{
			State s;
			if (!states.TryGetValue(name, out s)) states[name] = s = new State { name = name };
			return s;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
			raised.Remove(name);
			if (value) raised.Add(name);
		}

		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetLayerWeight(int layerIndex, float weight) { }
		public void Rebind() { }

		// For the example's show: the state played, then the bools set.
		public string Shown()
		{
			List<string> set = new List<string>();
			foreach (KeyValuePair<string, bool> b in bools) if (b.Value) set.Add(b.Key);
			return (current ?? GetState("idle")).name + (set.Count > 0 ? " (" + string.Join(" ", set) + ")" : string.Empty);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			State s = current ?? GetState("idle");
			return new AnimatorStateInfo(s.name, stateTime / s.length, s.length);
		}

		internal void Step(float deltaTime)
		{
			State target = GetState(raised.Count > 0 ? raised[raised.Count - 1] : "idle");
			if (target != current)
			{
				State left = current;
				if (left != null) Notify(left, (b, info) => b.OnStateExit(this, info, 0));
				current = target;
				stateTime = 0f;
				Notify(current, (b, info) => b.OnStateEnter(this, info, 0));
			}
			stateTime += deltaTime * speed;
			Notify(current, (b, info) => b.OnStateUpdate(this, info, 0));
		}

		void Notify(State state, Action<StateMachineBehaviour, AnimatorStateInfo> callback)
		{
			AnimatorStateInfo info = new AnimatorStateInfo(state.name, stateTime / state.length, state.length);
			foreach (StateMachineBehaviour b in state.behaviours.ToArray())
				EngineLoop.Guard(() => callback(b, info));
		}

		internal override void CopyStateFrom(Component original)
		{
			Animator a = (Animator)original;
			states = new Dictionary<string, State>();
			foreach (State s in a.states.Values)
			{
				State copy = new State { name = s.name, length = s.length };
				foreach (StateMachineBehaviour b in s.behaviours) copy.behaviours.Add((StateMachineBehaviour)Activator.CreateInstance(b.GetType()));
				states[s.name] = copy;
			}
			floats = new Dictionary<string, float>(a.floats);
			bools = new Dictionary<string, bool>(a.bools);
			raised = new List<string>(a.raised);
			current = null;
		}
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AnimationState
	{
		public float length = 1f;
		public float time;
		public int layer;
		public WrapMode wrapMode;
		public void AddMixingTransform(Transform mix) { }
	}

	// Legacy animation: remembers the clip it plays; every clip lasts a second.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public string playing;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!clips.TryGetValue(name, out s)) clips[name] = s = new AnimationState();
				return s;
			}
		}

		public void Play(string name) { playing = name; this[name].time = 0f; }
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// Both overloads start the clip at once with no fade, and Blend does nothing, while Unity
		/// fades the weights over fadeLength.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void Blend(string name, float targetWeight, float fadeLength) { }
		public void Stop() { playing = null; }

		internal override void CopyStateFrom(Component original) { clips = new Dictionary<string, AnimationState>(); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// PlayOneShot plays nothing here, while Unity plays the clip once alongside whatever the
		/// source is already playing.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			// There is no projection here: each world unit is 100 pixels from the screen centre
			// along the camera's own axes, and z is the distance along its forward axis. Unity
			// projects through the camera instead. For example, a point 2 units to the camera's
			// right gives x = Screen.width/2 + 200.
			return new Vector3(Screen.width / 2f + p.x * 100f, Screen.height / 2f + p.y * 100f, p.z);
		}
	}

	// Moves its object; the height it starts at is its floor.
	public class CharacterController : Collider
	{
		bool grounded;
		float floor;
		public Vector3 velocity { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			if (!grounded) { floor = start.y; grounded = true; }
			Vector3 end = start + motion;
			if (end.y < floor) end.y = floor;
			transform.position = end;
			velocity = Time.deltaTime > 0f ? (end - start) / Time.deltaTime : Vector3.zero;
		}
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		/// <summary>
		/// Impulse adds the force straight to the velocity, as though the mass were 1, while Unity
		/// divides it by the body's mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += force; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture : Object { }

	// Missing art: a blank white texture.
	public class Texture2D : Texture
	{
		public Color GetPixel(int x, int y) { return Color.white; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		internal override void CopyStateFrom(Component original) { materials = (Material[])materials.Clone(); }
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object
	{
		public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite = new Sprite();
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class ParticleSystem : Component { }
}
