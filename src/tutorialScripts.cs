using UnityEngine;

/// <summary>
/// The swipe tutorial.
/// </summary>
public class tutorialScripts : MonoBehaviour {
}
