// Stand-in for iTween, the tweening library that Unity projects carry among their own scripts. A
// small working replacement written from this game's calls: MoveTo, RotateTo and ScaleTo, each run
// by a component on the tweened object over the frames, along one of six eases.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeOutSine, easeInOutSine, easeInBack, easeOutBack }

	string kind;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType ease;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "position"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotation"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }

	// A new tween of the same kind on an object replaces the one that is running.
	static void Launch(GameObject target, Hashtable args, string kind)
	{
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind)
				Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = tween.Current;
		tween.to = (Vector3)args[kind];
		tween.time = Convert.ToSingle(args["time"]);
		tween.ease = (EaseType)args["easetype"];
		// A rotation takes the short way round on each axis.
		if (kind == "rotation")
			tween.to = tween.from + new Vector3(Turn(tween.to.x - tween.from.x), Turn(tween.to.y - tween.from.y), Turn(tween.to.z - tween.from.z));
	}

	static float Turn(float angle)
	{
		return ((angle % 360) + 540) % 360 - 180;
	}

	Vector3 Current
	{
		get { return kind == "position" ? transform.position : kind == "scale" ? transform.localScale : transform.rotation.eulerAngles; }
		set
		{
			if (kind == "position")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else
				transform.rotation = Quaternion.Euler(value.x, value.y, value.z);
		}
	}

	// Ends exactly on the target.
	public virtual void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= time)
		{
			Current = to;
			Destroy(this);
		}
		else
			Current = from + (to - from) * Ease(elapsed / time);
	}

	float Ease(float t)
	{
		const float overshoot = 1.70158f;
		switch (ease)
		{
			case EaseType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInOutSine: return (1 - (float)Math.Cos(t * Math.PI)) / 2;
			case EaseType.easeInBack: return t * t * ((overshoot + 1) * t - overshoot);
			case EaseType.easeOutBack: t -= 1; return t * t * ((overshoot + 1) * t + overshoot) + 1;
			default: return t;
		}
	}
}
