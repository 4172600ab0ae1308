// Stand-in for the Tapdaq ad service's caller (not rebuilt here): only the level it is told of.
using System;
using UnityEngine;

public class TapdaqCaller : MonoBehaviour
{
	public Func<int> CurrentLevel;
}
