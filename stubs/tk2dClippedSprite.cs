// Stand-in for 2D Toolkit's tk2dClippedSprite (a renderer, not rebuilt here): only its clip rectangle.
using UnityEngine;

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}
