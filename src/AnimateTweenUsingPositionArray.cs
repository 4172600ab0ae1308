using System;
using UnityEngine;

/// <summary>
/// A panel that slides between its positions (0: on screen, 1: off).
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour {

	private const float TWEEN_TIME = 0.5f;

	public Vector3[] positions;

	public void MoveToPostion(int index, bool flag, float delay, Action onComplete = null) {
		LeanTween.moveLocal(gameObject, positions[index], TWEEN_TIME).setDelay(delay).setOnComplete(onComplete);
	}
}
