/*
 * A small working replacement for iTween, the tween plug-in (not the plug-in itself), written from
 * the game's calls. Each tween is a component on the object it changes and moves it frame by frame,
 * by time or by speed, with its ease, its loop and its oncomplete message. Keys and string values
 * are read in any case. A new tween replaces the one of its kind running on the object; the same
 * tween issued again while it runs leaves it running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeOutBounce }

	string kind, loop, oncomplete;
	GameObject oncompletetarget;
	EaseType ease;
	bool local;
	float duration, elapsed;
	float[] from, to;
	Hashtable args;
	SpriteRenderer[] renderers;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool local = args["islocal"] is bool b && b;
		Vector3 now = local ? target.transform.localPosition : target.transform.position;
		Launch(target, args, "move", now, Axes(args, args["position"] is Vector3 p ? p : now), local);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 now = target.transform.eulerAngles;
		Launch(target, args, "rotate", now, Axes(args, now));
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		Vector3 now = target.transform.eulerAngles;
		Launch(target, args, "rotate", now, now + Axes(args, Vector3.zero));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 now = target.transform.localScale;
		Launch(target, args, "scale", now, Axes(args, now));
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		SpriteRenderer[] renderers = Renderers(target.transform).ToArray();
		Launch(target, args, "fade", renderers.Select(r => r.color.a).ToArray(), renderers.Select(r => Number(args["a"])).ToArray(), renderers);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToArray())
			Destroy(tween);
	}

	static void Launch(GameObject target, Hashtable args, string kind, Vector3 from, Vector3 to, bool local = false) =>
		Launch(target, args, kind, new[] { from.x, from.y, from.z }, new[] { to.x, to.y, to.z }, null, local);

	static void Launch(GameObject target, Hashtable args, string kind, float[] from, float[] to, SpriteRenderer[] renderers, bool local = false)
	{
		iTween running = target.components.OfType<iTween>().FirstOrDefault(t => t.kind == kind);
		if (running != null && running.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(args[k], running.args[k])))
			return;
		Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.renderers = renderers;
		tween.local = local;
		float distance = kind == "fade"
			? (to.Length == 0 ? 0f : Math.Abs(to[0] - from[0]))
			: (float)Math.Sqrt(from.Zip(to, (a, b) => (b - a) * (b - a)).Sum());
		// The delay key is ignored, unlike iTween, which waits that long before starting.
		float time = args["time"] != null ? Number(args["time"]) : args["speed"] != null ? distance / Number(args["speed"]) : 1f;
		tween.duration = Math.Max(time, 1e-4f);
		// A missing or unknown easetype gives linear here, unlike iTween, whose default is
		// easeOutExpo; only the three names of EaseType are known.
		Enum.TryParse(args["easetype"]?.ToString(), true, out tween.ease);
		tween.loop = args["looptype"]?.ToString().ToLowerInvariant();
		// oncompleteparams is ignored, unlike iTween, which sends it with the message.
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	static Vector3 Axes(Hashtable args, Vector3 v) => new Vector3(
		args["x"] != null ? Number(args["x"]) : v.x,
		args["y"] != null ? Number(args["y"]) : v.y,
		args["z"] != null ? Number(args["z"]) : v.z);

	static float Number(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

	static IEnumerable<SpriteRenderer> Renderers(Transform t)
	{
		SpriteRenderer own = t.GetComponent<SpriteRenderer>();
		if (own != null)
			yield return own;
		foreach (Transform child in t)
			foreach (SpriteRenderer r in Renderers(child))
				yield return r;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = elapsed / duration;
		bool done = loop != "loop" && loop != "pingpong" && p >= 1f;
		float t = done ? 1f : loop == "pingpong" ? 1f - Math.Abs(p % 2f - 1f) : p % 1f;
		Apply(Ease(t));
		if (done) {
			Destroy(this);
			if (oncomplete != null)
				oncompletetarget.SendMessage(oncomplete);
		}
	}

	float Ease(float t)
	{
		switch (ease) {
		case EaseType.easeOutBack:
			const float s = 1.70158f;
			t -= 1f;
			return t * t * ((s + 1f) * t + s) + 1f;
		case EaseType.easeOutBounce:
			if (t < 1f / 2.75f)
				return 7.5625f * t * t;
			if (t < 2f / 2.75f)
				return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f)
				return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		default:
			return t;
		}
	}

	void Apply(float e)
	{
		float[] v = from.Select((a, i) => a + (to[i] - a) * e).ToArray();
		if (kind == "fade") {
			for (int i = 0; i < v.Length; i++) {
				Color c = renderers[i].color;
				c.a = v[i];
				renderers[i].color = c;
			}
			return;
		}
		var value = new Vector3(v[0], v[1], v[2]);
		if (kind == "rotate")
			transform.eulerAngles = value;
		else if (kind == "scale")
			transform.localScale = value;
		else if (local)
			transform.localPosition = value;
		else
			transform.position = value;
	}
}
