using UnityEngine;

public class FadeOutAndDestroy : MonoBehaviour {
	TextMesh target; // Reference to the target object
	private Color color; // The color of the target object
	private bool stopFading; // True while fading is enabled
	private float offset = -1;

	public float intensity = 1f;

	void Start () 
	{
		target = GetComponent<TextMesh>(); // Obtain the target object
		color = target.color; // Obtain the color of the target object

	}

	void Update () {
		
		if(stopFading){
			
			// Alpha falls by intensity per second. Below 0 it clamps and offset flips to +1, so it
			// then rises at the same rate; for example, with intensity 1 from alpha 1 it reaches 0
			// after about 1 s.
			color.a += offset * intensity * Time.deltaTime; // Adjust the alpha of the color by the alpha value with taking into consideration the passing of time

		}

		
		if(color.a < 0.0f){
			
			color.a = 0.0f;
			
				offset = 1;

		}

		
		target.color = color; // Apply the new color through the new alpha value
	}

	public void FadeIN()
	 {
		stopFading = true; // Enable the fading procedure
		
		// The fade restarts from the TextMesh's current colour.
		color = target.color;
		 
	}
}
