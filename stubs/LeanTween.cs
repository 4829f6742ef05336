// Stand-in for LeanTween, the outside tweening code, which no registry serves: eased scale tweens
// with onComplete, ignoreTimeScale and pause/resume by GameObject, run each frame by a hidden
// updater behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only two curves exist here and any value but easeInOutSine runs linear, while LeanTween offers
/// many more ease types.
/// </summary>
public enum LeanTweenType
{
	linear,
	easeInOutSine
}

public class LTDescr
{
	internal GameObject gameObject;
	internal Vector3 from;
	internal Vector3 to;
	internal float time;
	internal float passed;
	internal LeanTweenType ease;
	internal Action onComplete;
	internal bool ignoreTimeScale;
	internal bool paused;

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setIgnoreTimeScale(bool ignoreTimeScale)
	{
		this.ignoreTimeScale = ignoreTimeScale;
		return this;
	}
}

public static class LeanTween
{
	public static int LISTENERS_MAX;
	public static int EVENTS_MAX;

	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static GameObject updater;

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		if (updater == null)
		{
			updater = new GameObject("LeanTween", typeof(LeanTweenUpdater));
			updater.hideFlags = HideFlags.HideInHierarchy;
		}
		LTDescr tween = new LTDescr { gameObject = gameObject, from = gameObject.transform.localScale, to = to, time = time };
		tweens.Add(tween);
		return tween;
	}

	public static void pause(GameObject gameObject)
	{
		tweens.FindAll(t => t.gameObject == gameObject).ForEach(t => t.paused = true);
	}

	public static void resume(GameObject gameObject)
	{
		tweens.FindAll(t => t.gameObject == gameObject).ForEach(t => t.paused = false);
	}

	internal static void update()
	{
		foreach (LTDescr tween in tweens.FindAll(t => !t.paused))
		{
			tween.passed += tween.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			float ratio = Math.Min(tween.passed / tween.time, 1f);
			if (tween.ease == LeanTweenType.easeInOutSine)
			{
				ratio = (1f - (float)Math.Cos(Math.PI * ratio)) / 2f;
			}
			tween.gameObject.transform.localScale = tween.from + (tween.to - tween.from) * ratio;
			if (tween.passed >= tween.time)
			{
				tweens.Remove(tween);
				tween.onComplete?.Invoke();
			}
		}
	}

	class LeanTweenUpdater : MonoBehaviour
	{
		void Update()
		{
			update();
		}

		// The scene is unloaded: its tweens go with it.
		void OnDestroy()
		{
			tweens.Clear();
			updater = null;
		}
	}
}
