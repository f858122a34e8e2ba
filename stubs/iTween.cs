// Stand-in for iTween: a small working replacement of Hash, MoveTo (local moves over the frames) and Stop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	static List<iTween> running = new List<iTween>();
	Hashtable args;
	Vector3 from, target;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Unlike iTween, which moves in world space unless islocal is set and eases by default, this
	/// moves localPosition in a straight line.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = target.transform.localPosition;
		tween.target = new Vector3(args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : tween.from.x,
			args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : tween.from.y, tween.from.z);
		float dx = tween.target.x - tween.from.x, dy = tween.target.y - tween.from.y;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"])
			: args.ContainsKey("speed") ? (float)Math.Sqrt(dx * dx + dy * dy) / Convert.ToSingle(args["speed"]) : 1f;
		running.Add(tween);
	}

	public static void Stop()
	{
		foreach (iTween tween in running.ToArray()) Destroy(tween);
		running.Clear();
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed >= time ? 1f : elapsed / time;
		transform.localPosition = t < 1f ? new Vector3(from.x + (target.x - from.x) * t, from.y + (target.y - from.y) * t, from.z) : target;
		if (t < 1f) return;
		running.Remove(this);
		Destroy(this);
		if (!args.ContainsKey("oncomplete")) return;
		GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		receiver.SendMessage((string)args["oncomplete"], args.ContainsKey("oncompleteparams") ? new object[] { args["oncompleteparams"] } : new object[0]);
	}
}
