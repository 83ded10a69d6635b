// Stand-in for the iTween plug-in: MoveTo, ScaleTo and RotateTo tweens on scaled time, with the keys the scripts pass.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInBounce
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	string kind;
	Hashtable args;
	float delay;
	float time;
	float elapsed;
	bool running;
	bool done;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	public static int Count (GameObject target)
	{
		return Array.FindAll (target.GetComponents<iTween> (), t => t && !t.done).Length;
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween> ()) {
			t.done = true;
			Destroy (t);
		}
	}

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
		t.delay = Number ("delay", 0, args);
		t.time = Number ("time", 1, args);
	}

	static float Number (string key, float fallback, Hashtable args = null)
	{
		return args != null && args.ContainsKey (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	void Update ()
	{
		if (done)
			return;
		if (!running) {
			delay -= Time.deltaTime;
			if (delay > 0)
				return;
			running = true;
			foreach (iTween other in GetComponents<iTween> ())
				if (other != this && other.running && !other.done && other.kind == kind) {
					other.done = true;
					Destroy (other);
				}
			from = Value ();
			to = Target (from);
		}
		elapsed += Time.deltaTime;
		float p = time > 0 ? elapsed / time : 1;
		bool pingPong = args.ContainsKey ("looptype") && (LoopType)args ["looptype"] == LoopType.pingPong;
		if (pingPong) {
			int lap = (int)p;
			p = lap % 2 == 0 ? p - lap : 1 - (p - lap);
		} else if (p >= 1) {
			p = 1;
			done = true;
			Destroy (this);
		}
		// Without an easeType key the tween runs linearly here; iTween's default is easeOutExpo.
		if (args.ContainsKey ("easeType") && (EaseType)args ["easeType"] == EaseType.easeInBounce)
			p = 1 - BounceOut (1 - p);
		Apply (Vector3.Lerp (from, to, p));
	}

	static float BounceOut (float p)
	{
		if (p < 1 / 2.75f)
			return 7.5625f * p * p;
		if (p < 2 / 2.75f)
			return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
		if (p < 2.5f / 2.75f)
			return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
		return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
	}

	bool Local ()
	{
		return args.ContainsKey ("islocal") && (bool)args ["islocal"];
	}

	Vector3 Value ()
	{
		if (kind == "scale")
			return transform.localScale;
		if (kind == "rotate")
			return transform.localRotation.eulerAngles;
		return Local () ? transform.localPosition : transform.position;
	}

	Vector3 Target (Vector3 current)
	{
		if (kind == "scale")
			return args ["scale"] is Vector3 ? (Vector3)args ["scale"] : current;
		if (kind == "move" && args.ContainsKey ("position"))
			return (Vector3)args ["position"];
		// RotateTo reads only x, y and z here, not the rotation key that iTween also takes.
		return new Vector3 (Number ("x", current.x, args), Number ("y", current.y, args), Number ("z", current.z, args));
	}

	void Apply (Vector3 value)
	{
		if (kind == "scale")
			transform.localScale = value;
		else if (kind == "rotate")
			transform.localRotation = Quaternion.Euler (value);
		else if (Local ())
			transform.localPosition = value;
		else
			transform.position = value;
	}
}
