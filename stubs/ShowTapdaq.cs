// Stand-in for the Tapdaq ad service (not rebuilt here): no ad ever loads, so none shows or closes.
using System;
using UnityEngine;

public class ShowTapdaq : MonoBehaviour
{
	public Func<int> CurrentLevel;
	public TapdaqManager tapdaqManager = new TapdaqManager();
#pragma warning disable 67
	public event Action onAdClose;
#pragma warning restore 67

	public void ShowTapDaqAd()
	{
	}
}
