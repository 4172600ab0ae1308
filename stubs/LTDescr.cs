// Stand-in for LeanTween's LTDescr (LeanTween is not served here): one running tween.
using System;
using UnityEngine;

public class LTDescr
{
	readonly Func<Vector3> get;
	readonly Action<Vector3> set;
	readonly Func<Vector3, Vector3> target;
	readonly float time;
	float delay, passed;
	bool started;
	Vector3 from, to;
	Action onComplete;

	internal LTDescr(Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> target, float time)
	{
		this.get = get;
		this.set = set;
		this.target = target;
		this.time = time;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	// Moves on by one frame's game time; true once done and its completion called.
	internal bool step(float deltaTime)
	{
		passed += deltaTime;
		if (passed < delay)
			return false;
		if (!started)
		{
			started = true;
			from = get();
			to = target(from);
		}
		float t = time > 0 ? Math.Min(1, (passed - delay) / time) : 1;
		set(from + (to - from) * t);
		if (t < 1)
			return false;
		if (onComplete != null)
			onComplete();
		return true;
	}
}
