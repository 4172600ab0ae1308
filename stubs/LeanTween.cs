// Stand-in for LeanTween, a tween library not served here: each tween moves linearly from the value at
// its start to its target over its time in game time, run by a hidden object's Update, then calls its
// completion.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr add(Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> target, float time)
	{
		if (!runner)
			runner = new GameObject("LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr(get, set, target, time);
		runner.tweens.Add(tween);
		return tween;
	}

	static LTDescr moveLocal(GameObject gameObject, Func<Vector3, Vector3> target, float time)
	{
		Transform t = gameObject.transform;
		return add(() => t.localPosition, v => t.localPosition = v, target, time);
	}

	static LTDescr rotate(GameObject gameObject, Func<Vector3, Vector3> target, float time)
	{
		Transform t = gameObject.transform;
		return add(() => t.localRotation.eulerAngles, v => t.localRotation = Quaternion.Euler(v), target, time);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		return moveLocal(gameObject, from => to, time);
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		return moveLocal(gameObject, from => new Vector3(from.x, to, from.z), time);
	}

	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
	{
		return rotate(gameObject, from => to, time);
	}

	public static LTDescr rotateY(GameObject gameObject, float to, float time)
	{
		return rotate(gameObject, from => new Vector3(from.x, to, from.z), time);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return add(() => t.localScale, v => t.localScale = v, from => to, time);
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
			if (tween.step(Time.deltaTime))
				tweens.Remove(tween);
	}
}
