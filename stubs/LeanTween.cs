// Replacement for the LeanTween tweening library: moveLocalY and scale move their object frame by frame
// over the given time; ping-pong loops run until cancelled; onComplete runs at the end of the others.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// LeanTween defines many more ease types; only these two exist here, and update applies no easing
/// for linear.
/// </summary>
public enum LeanTweenType { linear, easeOutBack }

public class LTDescr
{
	internal GameObject target;
	internal Action<float> apply;
	internal float time, passed;
	internal LeanTweenType ease;
	internal bool pingPong;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }

	public LTDescr setLoopPingPong() { pingPong = true; return this; }

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

/// <summary>
/// Only moveLocalY, scale and cancel are offered here, and tweens advance only when update is
/// called, whereas LeanTween runs its own per-frame update.
/// </summary>
public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr add(GameObject gameObject, float time, Action<float> apply)
	{
		LTDescr tween = new LTDescr { target = gameObject, time = time, apply = apply };
		tweens.Add(tween);
		return tween;
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		float from = transform.localPosition.y;
		return add(gameObject, time, ratio => transform.localPosition = new Vector3(transform.localPosition.x, from + (to - from) * ratio, transform.localPosition.z));
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform transform = gameObject.transform;
		Vector3 from = transform.localScale;
		return add(gameObject, time, ratio => transform.localScale = from + (to - from) * ratio);
	}

	public static void cancel(GameObject gameObject) { tweens.RemoveAll(tween => tween.target == gameObject); }

	internal static void update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (tween.target.destroyed)
			{
				tweens.Remove(tween);
				continue;
			}
			tween.passed += Time.deltaTime;
			float cycles = tween.passed / tween.time;
			float ratio = Math.Min(cycles, 1f);
			if (tween.pingPong)
				ratio = (int)cycles % 2 == 0 ? cycles % 1f : 1f - cycles % 1f;
			if (tween.ease == LeanTweenType.easeOutBack)
			{
				float t = ratio - 1f;
				ratio = t * t * (2.70158f * t + 1.70158f) + 1f;
			}
			tween.apply(ratio);
			if (!tween.pingPong && cycles >= 1f && tweens.Remove(tween) && tween.onComplete != null)
				tween.onComplete();
		}
	}
}
