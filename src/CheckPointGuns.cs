using UnityEngine;

/// <summary>
/// The guns of a checkpoint.
/// </summary>
public class CheckPointGuns : MonoBehaviour {
}
