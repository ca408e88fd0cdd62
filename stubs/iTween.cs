// Stand-in for iTween, the tweening library: real tweens over game time, as the game calls them.
// Each tween is an iTween component added to the tweened object; its Update moves the value by
// Time.deltaTime (so Time.timeScale 0 freezes it) and it removes itself once complete.
// Keys (case-insensitive): x, y, z, position, scale, rotation, time (default 1 s), delay, from, to,
// islocal, onupdate, onupdatetarget, onupdateparams, oncomplete, oncompletetarget,
// oncompleteparams; easetype and looptype are accepted and ignored: every tween runs linearly, once.
// onupdate and oncomplete reach their target (default the tweened object) by SendMessage, without
// requiring a receiver; a value tween sends its current value with onupdate.
// Timing: the start values are read at the tween's first Update; from then each Update adds
// Time.deltaTime and applies the value; on the frame the time is reached the end value is applied
// and oncomplete sent. A tween with time 0 and no delay is immediate: the end value is applied
// and oncomplete sent inside the call itself.
// A new move, scale, rotate or audio tween on an object stops the running one of the same kind
// (without its oncomplete), unless both have the same arguments: then the new one is dropped.
// MoveFrom and ScaleFrom put the object at the given value at once and tween it back.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// "move", "scale", "rotate", "value" or "audio".
	public string type;
	public Hashtable args;
	public float time;
	public float delay;

	GameObject target;
	float runningTime;
	bool started, done, isLocal;
	Vector3 from3, to3;
	float fromF, toF;
	AudioSource source;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(args.Length / 2, StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Clean(args), "move");
	}

	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		MoveFrom(target, Hash("position", position, "time", time));
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform tr = target.transform;
		bool local = IsLocal(args);
		Vector3 cur = local ? tr.localPosition : tr.position;
		Vector3 from = Target(cur, args, "position");
		SwapTarget(args, "position", cur);
		if (local) tr.localPosition = from; else tr.position = from;
		Launch(target, args, "move");
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, Clean(args), "scale");
	}

	public static void ScaleFrom(GameObject target, Vector3 scale, float time)
	{
		ScaleFrom(target, Hash("scale", scale, "time", time));
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform tr = target.transform;
		Vector3 cur = tr.localScale;
		Vector3 from = Target(cur, args, "scale");
		SwapTarget(args, "scale", cur);
		tr.localScale = from;
		Launch(target, args, "scale");
	}

	// Euler angles in degrees; each axis turns the shorter way.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, Clean(args), "rotate");
	}

	// Tweens a float from "from" to "to", sending it to onupdate.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, Clean(args), "value");
	}

	// Tweens the volume of the object's AudioSource; pitch is not tweened (the stand-in
	// AudioSource has none to change).
	public static void AudioTo(GameObject target, float volume, float pitch, float time)
	{
		Launch(target, Clean(Hash("volume", volume, "pitch", pitch, "time", time)), "audio");
	}

	// A case-insensitive copy with every number as a float, as iTween reads them.
	static Hashtable Clean(Hashtable args)
	{
		Hashtable h = new Hashtable(args.Count, StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args)
		{
			object v = e.Value;
			if (v is int || v is double || v is long || v is decimal) v = Convert.ToSingle(v);
			h[e.Key] = v;
		}
		return h;
	}

	static bool IsLocal(Hashtable args)
	{
		return args.Contains("islocal") && (bool)args["islocal"];
	}

	static float Float(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? (float)args[key] : otherwise;
	}

	// cur with the vector key and then x, y, z of args applied.
	static Vector3 Target(Vector3 cur, Hashtable args, string vectorKey)
	{
		Vector3 v = cur;
		if (args.Contains(vectorKey)) v = (Vector3)args[vectorKey];
		if (args.Contains("x")) v.x = (float)args["x"];
		if (args.Contains("y")) v.y = (float)args["y"];
		if (args.Contains("z")) v.z = (float)args["z"];
		return v;
	}

	static void SwapTarget(Hashtable args, string vectorKey, Vector3 to)
	{
		args.Remove("x");
		args.Remove("y");
		args.Remove("z");
		args[vectorKey] = to;
	}

	static void Launch(GameObject target, Hashtable args, string type)
	{
		if (type != "value")
		{
			foreach (iTween t in target.GetComponents<iTween>())
			{
				if (t.done || t.type != type) continue;
				if (SameArgs(t.args, args)) return;
				t.done = true;
				Destroy(t);
			}
		}
		iTween tw = target.AddComponent<iTween>();
		tw.target = target;
		tw.type = type;
		tw.args = args;
		tw.time = Float(args, "time", 1f);
		tw.delay = Float(args, "delay", 0f);
		tw.isLocal = IsLocal(args);
		if (tw.time <= 0f && tw.delay <= 0f)
		{
			tw.Begin();
			tw.Finish();
		}
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
		{
			if (!b.Contains(e.Key)) return false;
			object v = b[e.Key];
			if (!(e.Value == null ? v == null : e.Value.Equals(v))) return false;
		}
		return true;
	}

	void Update()
	{
		if (done) return;
		float dt = Time.deltaTime;
		if (!started)
		{
			if (delay > 0f)
			{
				delay -= dt;
				if (delay > 0f) return;
				dt = -delay;
			}
			Begin();
		}
		runningTime += dt;
		if (runningTime >= time) Finish();
		else Apply(runningTime / time);
	}

	void Begin()
	{
		started = true;
		Transform tr = target.transform;
		switch (type)
		{
			case "move":
				from3 = isLocal ? tr.localPosition : tr.position;
				to3 = Target(from3, args, "position");
				break;
			case "scale":
				from3 = tr.localScale;
				to3 = Target(from3, args, "scale");
				break;
			case "rotate":
				from3 = isLocal ? tr.localRotation.eulerAngles : tr.eulerAngles;
				to3 = Target(from3, args, "rotation");
				to3 = new Vector3(from3.x + Turn(from3.x, to3.x), from3.y + Turn(from3.y, to3.y), from3.z + Turn(from3.z, to3.z));
				break;
			case "value":
				fromF = (float)args["from"];
				toF = (float)args["to"];
				break;
			case "audio":
				source = target.GetComponent<AudioSource>();
				if (source != null) fromF = source.volume;
				toF = (float)args["volume"];
				break;
		}
	}

	// The shorter signed turn from a to b, in degrees.
	static float Turn(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	static float Lerp(float a, float b, float p)
	{
		return a + (b - a) * p;
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float p)
	{
		return new Vector3(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p), Lerp(a.z, b.z, p));
	}

	void Apply(float p)
	{
		Transform tr = target.transform;
		object update = args["onupdateparams"];
		switch (type)
		{
			case "move":
				if (isLocal) tr.localPosition = Lerp(from3, to3, p); else tr.position = Lerp(from3, to3, p);
				break;
			case "scale":
				tr.localScale = Lerp(from3, to3, p);
				break;
			case "rotate":
				Vector3 e = Lerp(from3, to3, p);
				if (isLocal)
				{
					Quaternion q = tr.localRotation;
					q.eulerAngles = e;
					tr.localRotation = q;
				}
				else tr.eulerAngles = e;
				break;
			case "value":
				update = Lerp(fromF, toF, p);
				break;
			case "audio":
				if (source != null) source.volume = Lerp(fromF, toF, p);
				break;
		}
		Callback("onupdate", update);
	}

	void Finish()
	{
		done = true;
		Apply(1f);
		Callback("oncomplete", args["oncompleteparams"]);
		Destroy(this);
	}

	void Callback(string key, object param)
	{
		string method = args[key] as string;
		if (method == null) return;
		GameObject to = args[key + "target"] as GameObject;
		if (ReferenceEquals(to, null)) to = target;
		if (param == null) to.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		else to.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
	}
}
