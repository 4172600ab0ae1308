using UnityEngine;

/// <summary>
/// Counts the hints read.
/// </summary>
public class HintsSerialActivation : MonoBehaviour {

	public int currentHintnumber;
}
