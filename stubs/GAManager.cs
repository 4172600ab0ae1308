// Stand-in for the analytics service (not rebuilt here): each event is printed, "analytics EVENT".
using UnityEngine;

public class GAManager
{
	public void LogDesignEvent(string eventName)
	{
		Debug.Log("analytics " + eventName);
	}
}
