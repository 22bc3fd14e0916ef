// Stand-in for iTween: a tween puts its target at the end value once its delay and time have passed,
// in game time or, with ignoretimescale, in real time, then sends oncomplete to oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeOutBounce }

	string property;
	bool local;
	bool realTime;
	bool looping;
	float wait;
	float elapsed;
	Vector3 end;
	Hashtable args;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", args, true, false); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args, false, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "position", args, true, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args, false, false); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "rotation", args, false, true); }
	/// <summary>
	/// Changes nothing here, since Read gives zero and Write ignores alpha, where iTween fades the
	/// colour of the target's renderer.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "alpha", args, false, false); }

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static void Launch(GameObject target, string property, Hashtable args, bool from, bool add)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.property = property;
		tween.args = args;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.realTime = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.looping = args.ContainsKey("looptype") && !"none".Equals(args["looptype"].ToString());
		tween.wait = Number(args, "delay", 0f) + Number(args, "time", 1f);
		Vector3 current = tween.Read();
		Vector3 given = property == "alpha" ? current : args.ContainsKey(property) ? (Vector3)args[property] : new Vector3(Number(args, "x", add ? 0f : current.x), Number(args, "y", add ? 0f : current.y), Number(args, "z", add ? 0f : current.z));
		if (add) given += current;
		if (from) { tween.Write(given); tween.end = current; }
		else tween.end = given;
	}

	Vector3 Read()
	{
		Transform t = transform;
		if (property == "scale") return t.localScale;
		if (property == "position") return local ? t.localPosition : t.position;
		if (property == "rotation") return local ? t.localEulerAngles : t.eulerAngles;
		return Vector3.zero;
	}

	void Write(Vector3 value)
	{
		Transform t = transform;
		if (property == "scale") t.localScale = value;
		else if (property == "position") { if (local) t.localPosition = value; else t.position = value; }
		else if (property == "rotation") { if (local) t.localEulerAngles = value; else t.eulerAngles = value; }
	}

	void Update()
	{
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed + 1e-4f < wait) return;
		Write(end);
		// A looping tween writes the end value again every wait seconds and never completes, where
		// iTween replays or ping-pongs the motion.
		if (looping) { elapsed = 0f; return; }
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
		}
		Destroy(this);
	}
}
