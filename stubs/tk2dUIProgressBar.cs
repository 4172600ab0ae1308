// Stand-in for 2D Toolkit's tk2dUIProgressBar (a renderer, not rebuilt here): its value is printed,
// "progress NAME VALUE".
using System.Globalization;
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
	float value;

	public float Value
	{
		get { return value; }
		set
		{
			this.value = value;
			Engine.Print("progress " + gameObject.name + " " + value.ToString("0.###", CultureInfo.InvariantCulture));
		}
	}
}
