// Stand-in for the LeanTween tweening library: tweens of position, rotation, scale and colour that
// really run over the host's frames (scaled time) and then call their completion.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { linear }

public class LTDescr
{
	internal GameObject target;
	internal float duration, delay, elapsed;
	internal Func<Action<float>> begin;
	internal Action<float> apply;
	internal Action onComplete;

	/// <summary>
	/// The ease argument is ignored here, so every tween moves linearly; the LeanTween library
	/// itself shapes each tween's progress by the chosen ease curve.
	/// </summary>
	public LTDescr setEase (LeanTweenType ease) { return this; }
	public LTDescr setDelay (float seconds) { delay = seconds; return this; }
	public LTDescr setOnComplete (Action action) { onComplete = action; return this; }
}

public class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr> ();

	/// <summary>The start value is read when the tween begins, after its delay.</summary>
	static LTDescr Add (GameObject target, float time, Func<Action<float>> begin)
	{
		LTDescr d = new LTDescr { target = target, duration = time, begin = begin };
		tweens.Add (d);
		return d;
	}

	public static LTDescr move (GameObject g, Vector3 to, float time)
	{
		return Add (g, time, () => { Vector3 from = g.transform.position; return t => g.transform.position = Vector3.Lerp (from, to, t); });
	}

	public static LTDescr moveLocal (GameObject g, Vector3 to, float time)
	{
		return Add (g, time, () => { Vector3 from = g.transform.localPosition; return t => g.transform.localPosition = Vector3.Lerp (from, to, t); });
	}

	public static LTDescr moveLocalX (GameObject g, float to, float time)
	{
		return Add (g, time, () => { float from = g.transform.localPosition.x; return t => g.transform.localPosition = new Vector3 (Mathf.Lerp (from, to, t), g.transform.localPosition.y, g.transform.localPosition.z); });
	}

	public static LTDescr moveLocalY (GameObject g, float to, float time)
	{
		return Add (g, time, () => { float from = g.transform.localPosition.y; return t => g.transform.localPosition = new Vector3 (g.transform.localPosition.x, Mathf.Lerp (from, to, t), g.transform.localPosition.z); });
	}

	public static LTDescr rotate (GameObject g, Vector3 to, float time)
	{
		return Add (g, time, () => { Vector3 from = g.transform.eulerAngles; return t => g.transform.eulerAngles = Vector3.Lerp (from, to, t); });
	}

	public static LTDescr scale (GameObject g, Vector3 to, float time)
	{
		return Add (g, time, () => { Vector3 from = g.transform.localScale; return t => g.transform.localScale = Vector3.Lerp (from, to, t); });
	}

	public static LTDescr color (GameObject g, Color to, float time)
	{
		return Add (g, time, () => { Color from = GetColor (g); return t => SetColor (g, Color.Lerp (from, to, t)); });
	}

	public static LTDescr alpha (GameObject g, float to, float time)
	{
		return Add (g, time, () => { Color from = GetColor (g); return t => SetColor (g, new Color (from.r, from.g, from.b, Mathf.Lerp (from.a, to, t))); });
	}

	/// <summary>The colour of the object's renderer, else of its UI graphic.</summary>
	static Color GetColor (GameObject g)
	{
		return g.GetComponent<Renderer> () != null ? g.GetComponent<Renderer> ().material.color : g.GetComponent<Graphic> ().color;
	}

	static void SetColor (GameObject g, Color c)
	{
		if (g.GetComponent<Renderer> () != null)
			g.GetComponent<Renderer> ().material.color = c;
		else
			g.GetComponent<Graphic> ().color = c;
	}

	public static void cancel (GameObject g) { tweens.RemoveAll (d => d.target == g); }
	public static bool isTweening (GameObject g) { return tweens.Any (d => d.target == g); }

	internal static void Tick (float dt)
	{
		foreach (LTDescr d in tweens.ToArray ()) {
			if (!tweens.Contains (d))
				continue;
			if (d.target == null) {
				tweens.Remove (d);
				continue;
			}
			d.elapsed += dt;
			if (d.elapsed < d.delay)
				continue;
			if (d.apply == null)
				d.apply = d.begin ();
			float p = d.duration <= 0 ? 1 : Mathf.Clamp01 ((d.elapsed - d.delay) / d.duration);
			d.apply (p);
			if (p >= 1) {
				tweens.Remove (d);
				if (d.onComplete != null)
					d.onComplete ();
			}
		}
	}

	internal static void Reset () { tweens.Clear (); }
}
