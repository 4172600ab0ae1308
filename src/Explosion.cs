using UnityEngine;
using System.Collections;

/// <summary>
/// Explosion.
/// </summary>
public class Explosion : MonoBehaviour {
	
	public AnimationCurve animationCurve;
	public float duration;
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable () {
		
		// This runs on each enable, so a recycled instance replays from full size.
		StartCoroutine(Shrink());
	}
	
	/// <summary>
	/// Shrink the explosion instance.
	/// </summary>
	IEnumerator Shrink()
	{
		transform.localScale = Vector3.one;
		float elapsed = 0f;
		while (elapsed < duration)
		{
			// Scale is 1 minus the curve at elapsed/duration. With a curve rising from 0 to 1, the
			// explosion shrinks from full size to nothing. A duration of 0 or less skips the loop
			// and recycles at once.
			float scale = 1 - animationCurve.Evaluate( elapsed / duration);
			transform.localScale = new Vector3(scale, scale, scale);
			elapsed += Time.deltaTime;
			yield return 0;
		}
		this.Recycle<Explosion>();
	}
}
