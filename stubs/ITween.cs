// Stand-in for iTween: Hash, MoveTo, RotateTo, ScaleTo and the eases the game's scripts name,
// run on the engine stand-in's frame loop as a component of the moved object (so nothing runs
// on inactive objects). Not iTween's code.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInOutSine }

	string kind;
	Vector3 from, to;
	bool isLocal, begun;
	float delay, duration, clock;
	EaseType ease;

	/// <summary>Keys are read case-insensitively.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Begin(target, "position", args);
	public static void RotateTo(GameObject target, Hashtable args) => Begin(target, "rotation", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Begin(target, "scale", args);

	/// <summary>A new tween of the same kind on the same object replaces the one running.</summary>
	static void Begin(GameObject target, string kind, Hashtable args)
	{
		if (!(args[kind] is Vector3 to)) return;
		iTween t = target.GetComponents<iTween>().FirstOrDefault(running => running.kind == kind) ?? target.AddComponent<iTween>();
		t.kind = kind;
		t.clock = 0;
		t.begun = false;
		t.to = to;
		t.isLocal = args["islocal"] is true;
		t.delay = Convert.ToSingle(args["delay"] ?? 0);
		t.duration = Convert.ToSingle(args["time"] ?? 1);
		t.ease = args["easetype"] is EaseType e ? e : (EaseType)Enum.Parse(typeof(EaseType), (string)args["easetype"] ?? "linear", true);
	}

	/// <summary>Waits out the delay, then goes from where the object is to the target and ends exactly on it.</summary>
	void Update()
	{
		clock += Time.deltaTime;
		if (clock < delay - 1e-4f) return;
		if (!begun) from = Value;
		begun = true;
		float t = clock - delay >= duration - 1e-4f ? 1 : (clock - delay) / duration;
		Value = t >= 1 ? to : from + (to - from) * Ease(t);
		if (t >= 1) Destroy(this);
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.spring: return 1 - (float)(Math.Cos(2.5 * Math.PI * t) * Math.Pow(1 - t, 2));
			case EaseType.easeInOutSine: return (float)(1 - Math.Cos(Math.PI * t)) / 2;
			default: return t;
		}
	}

	Vector3 Value
	{
		get => kind == "scale" ? transform.localScale : kind == "rotation" ? transform.localEulerAngles
			: isLocal ? transform.localPosition : transform.position;
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotation") transform.localEulerAngles = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}
}
