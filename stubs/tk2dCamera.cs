// Stand-in for 2D Toolkit's tk2dCamera (a renderer, not rebuilt here).
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
}
