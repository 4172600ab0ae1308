// Stand-in for 2D Toolkit's tk2dSprite (a renderer, not rebuilt here): only its colour.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}
