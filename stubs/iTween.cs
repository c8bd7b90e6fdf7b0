// Small working replacement for the iTween plug-in: Hash, ScaleFrom and PunchScale, run on the engine stand-in's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 own, push;
	float time, elapsed;
	bool punch;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}
	/// <summary>Jumps to the scale given by x, y and z and returns to the object's own over "time".</summary>
	public static void ScaleFrom(GameObject target, Hashtable args) { Begin(target, args, false); }
	/// <summary>Pushes the scale by x, y and z and brings it back over "time".</summary>
	public static void PunchScale(GameObject target, Hashtable args) { Begin(target, args, true); }

	static float Get(Hashtable args, string key, float missing) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : missing; }
	static void Begin(GameObject target, Hashtable args, bool punch)
	{
		iTween tween = target.AddComponent<iTween>();
		Vector3 s = tween.own = target.transform.localScale;
		tween.punch = punch;
		tween.time = Get(args, "time", 1);
		tween.push = punch ? new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0))
			: new Vector3(Get(args, "x", s.x), Get(args, "y", s.y), Get(args, "z", s.z)) - s;
		tween.Update();
	}
	void Update()
	{
		float p = Math.Min(elapsed / time, 1);
		transform.localScale = own + push * (punch ? (float)Math.Sin(Math.PI * p) : 1 - p);
		elapsed += Time.deltaTime;
		if (p >= 1) enabled = false;
	}
}
