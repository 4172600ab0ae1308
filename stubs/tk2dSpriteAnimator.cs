// Stand-in for 2D Toolkit's tk2dSpriteAnimator (a renderer, not rebuilt here): only whether it plays.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public void Play()
	{
		Playing = true;
	}
}
