using UnityEngine;

/// <summary>
/// A hint's text, and whether it is a shout hint.
/// </summary>
public class HintDesc : MonoBehaviour {

	public string desc;
	public bool ShoutIconHint;
	public bool IsAcTive = true;
}
