// Stand-in for the iTween tweening library: MoveTo, ScaleTo and FadeTo, advanced linearly in the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keys: x, y, z, position, scale, alpha, time (default 1), delay, islocal, easetype (every ease moves linearly), looptype.
/// Only the given axes change. When a tween starts (after its delay) it stops the running tween of the same kind
/// (move, scale or fade) on that object; pingPong goes back and forth until then or until the object is destroyed.
/// </summary>
public class iTween
{
	public enum EaseType
	{
		easeInOutSine, linear, easeInBack, easeOutBack, easeOutElastic
	}

	public enum LoopType { none, pingPong }

	enum Kind { Move, Scale, Fade }

	sealed class Tween
	{
		public GameObject target;
		public Kind kind;
		public bool local, running, dead;
		public float time, delay, clock;
		public LoopType loop;
		public bool[] axes = new bool[3];
		public Vector3 from, to;
		public float alphaFrom, alphaTo;
		public SpriteRenderer[] sprites;
		public Graphic[] graphics;
	}

	static readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		// A trailing unpaired argument is dropped here, whereas iTween logs an error and returns
		// null for an odd count. A repeated key keeps its last value here, where iTween's
		// Hashtable.Add would throw.
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i] is string s ? s.ToLowerInvariant() : args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, args);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, Kind.Fade, args);

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		if (target == null) throw new ArgumentNullException(nameof(target));
		var t = new Tween
		{
			target = target,
			kind = kind,
			time = Number(args, "time", 1f),
			delay = Number(args, "delay", 0f),
			local = args["islocal"] is bool b && b,
			loop = args["looptype"] is LoopType l ? l : args["looptype"] is string s && Enum.TryParse(s, true, out LoopType ls) ? ls : LoopType.none,
			alphaTo = Number(args, "alpha", 0f),
		};
		object whole = kind == Kind.Move ? args["position"] : kind == Kind.Scale ? args["scale"] : null;
		if (whole is Transform wt) whole = kind == Kind.Move ? (t.local ? wt.localPosition : wt.position) : wt.localScale;
		if (whole is Vector3 v3) t.to = v3;
		else if (whole is Vector2 v2) t.to = v2;
		if (whole is Vector3 || whole is Vector2) t.axes[0] = t.axes[1] = t.axes[2] = true;
		string[] names = { "x", "y", "z" };
		for (int i = 0; i < 3; i++)
		{
			if (!args.ContainsKey(names[i])) continue;
			t.to[i] = Number(args, names[i], 0f);
			t.axes[i] = true;
		}
		// The tween waits in this static list until Advance steps it each frame, whereas iTween
		// adds an iTween component to the target object to run it.
		tweens.Add(t);
	}

	static float Number(Hashtable args, string key, float fallback) => args[key] is IConvertible c ? Convert.ToSingle(c) : fallback;

	internal static void Advance(float dt)
	{
		int n = tweens.Count;
		for (int i = 0; i < n; i++)
		{
			Tween t = tweens[i];
			if (t.dead) continue;
			if (!t.target)
			{
				t.dead = true;
				continue;
			}
			t.clock += dt;
			if (!t.running)
			{
				if (t.clock + 1e-5f < t.delay) continue;
				t.clock -= t.delay;
				foreach (Tween o in tweens)
					if (o.running && o.kind == t.kind && ReferenceEquals(o.target, t.target)) o.dead = true;
				t.running = true;
				Begin(t);
			}
			float f = t.time > 0f ? t.clock / t.time : 1f;
			if (f >= 1f && t.loop == LoopType.none)
			{
				Apply(t, 1f);
				t.dead = true;
				continue;
			}
			while (f >= 1f && t.time > 0f)
			{
				t.clock -= t.time;
				f = t.clock / t.time;
				if (t.loop == LoopType.pingPong)
				{
					(t.from, t.to) = (t.to, t.from);
					(t.alphaFrom, t.alphaTo) = (t.alphaTo, t.alphaFrom);
				}
			}
			Apply(t, f);
		}
		tweens.RemoveAll(t => t.dead);
	}

	static void Begin(Tween t)
	{
		Transform tr = t.target.transform;
		if (t.kind == Kind.Fade)
		{
			t.sprites = t.target.GetComponentsInChildren<SpriteRenderer>(true);
			t.graphics = t.target.GetComponentsInChildren<Graphic>(true);
			t.alphaFrom = t.sprites.Length > 0 ? t.sprites[0].color.a : t.graphics.Length > 0 ? t.graphics[0].color.a : 1f;
			return;
		}
		t.from = t.kind == Kind.Scale ? tr.localScale : t.local ? tr.localPosition : tr.position;
		for (int i = 0; i < 3; i++)
			if (!t.axes[i]) t.to[i] = t.from[i];
	}

	static void Apply(Tween t, float f)
	{
		Transform tr = t.target.transform;
		if (t.kind == Kind.Fade)
		{
			float a = Mathf.Lerp(t.alphaFrom, t.alphaTo, f);
			foreach (SpriteRenderer s in t.sprites)
				if (s) s.color = new Color(s.color.r, s.color.g, s.color.b, a);
			foreach (Graphic g in t.graphics)
				if (g) g.color = new Color(g.color.r, g.color.g, g.color.b, a);
			return;
		}
		Vector3 v = t.kind == Kind.Scale ? tr.localScale : t.local ? tr.localPosition : tr.position;
		for (int i = 0; i < 3; i++)
			if (t.axes[i]) v[i] = Mathf.Lerp(t.from[i], t.to[i], f);
		if (t.kind == Kind.Scale) tr.localScale = v;
		else if (t.local) tr.localPosition = v;
		else tr.position = v;
	}

	internal static void Reset() => tweens.Clear();
}
