/*
 * Places an object just past the right edge at 30% of screen height and sets its velocity each
 * physics step so that it bobs as it travels. It is destroyed once it is well past the left edge.
 */
using UnityEngine;

// moves an object across the screen along a sine wave
public class WaveMover : MonoBehaviour {
	
	private float startX;
	public float lateralMotion;
	public float amplitudeMultiplier;
	public float frequencyMultiplier;
	
	// Use this for initialization
	void Start () {
		// start just off the right edge of the screen, with z fixed at 1
		Vector3 startPos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width*1.1f, Screen.height*0.3f));
		startPos.z = 1;
		startX = startPos.x;
		gameObject.transform.position = startPos;
	}
	
	void FixedUpdate(){
		// do nothing fancy, just let these things control themselves
		float y = Mathf.Sin((gameObject.transform.position.x - startX)*(0.05f*frequencyMultiplier));
		y *= (30f*amplitudeMultiplier);
		
		Vector2 v = new Vector2(lateralMotion, y);
		
		rigidbody2D.velocity = v;
		
		// once they leave the screen destroy them
		if(gameObject.transform.position.x<Camera.main.ScreenToWorldPoint(new Vector2(-1*Screen.width*0.9F, 0)).x){
			DestroyObject(gameObject);
		}
	}
}
