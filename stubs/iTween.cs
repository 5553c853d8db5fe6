// Small working replacement of iTween: MoveTo, ScaleTo and RotateTo as linear moves over game time,
// with the keys x, y, z, time, speed, delay, looptype (pingPong), oncomplete and oncompletetarget.
// Key names are taken in any case. Objects have no parents here, so islocal changes nothing.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	float delay;
	float time;
	float elapsed;
	bool running;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	/// <summary>Replaces a running move of the same kind; with no delay the move begins at once.</summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) {
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = tween.Get("delay", 0f);
		if (tween.delay <= 0f) {
			tween.Begin();
		}
	}

	float Get(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Begin()
	{
		from = Current();
		to = new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
		time = args.ContainsKey("speed") ? (to - from).magnitude / Get("speed", 1f) : Get("time", 0f);
		elapsed = 0f;
		running = true;
		if (time <= 0f) {
			Finish();
		}
	}

	void Update()
	{
		if (!running) {
			delay -= Time.deltaTime;
			if (delay <= 0f) {
				Begin();
			}
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed >= time) {
			Finish();
		} else {
			Place(from + (to - from) * (elapsed / time));
		}
	}

	void Finish()
	{
		Place(to);
		if (args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong) {
			Vector3 back = from;
			from = to;
			to = back;
			elapsed = 0f;
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete")) {
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}

	Vector3 Current()
	{
		if (kind == "move") {
			return transform.position;
		}
		return kind == "scale" ? transform.localScale : transform.rotation.eulerAngles;
	}

	void Place(Vector3 value)
	{
		if (kind == "move") {
			transform.position = value;
		} else if (kind == "scale") {
			transform.localScale = value;
		} else {
			transform.rotation = Quaternion.Euler(value.x, value.y, value.z);
		}
	}
}
