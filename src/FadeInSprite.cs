using UnityEngine;

public class FadeInSprite : MonoBehaviour {
	private float alpha =0f;
	private tk2dSprite sprite;
	// Use this for initialization
	void Start () {

		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if(alpha> 1f)
		{return;}
		// Alpha rises by 1 per second, so the fade takes about one second and stops once past 1.
		alpha +=Time.deltaTime;
		Color c =sprite.color;
		c.a = alpha;
		sprite.color = c;
	}
}
