/*
 * Moves a 2D rigidbody along a sine wave each frame and deactivates the object once it is well
 * left of the screen.
 */
using UnityEngine;

public class Patroller : MonoBehaviour {
	private float time = 0;
	public float lateralMotion;
	public float amplitudeMultiplier;
	public float frequencyMultiplier;
	public bool vertical;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames, so the wave's period depends on frame rate.
		time++;
		// With frequencyMultiplier 1, one full wave takes about 126 frames.
		var waveSpeed = Mathf.Sin(time * 0.05f* frequencyMultiplier);
		waveSpeed *= 30 * amplitudeMultiplier;
		var velocity = new Vector2(lateralMotion, waveSpeed);
		// Swaps axes so the wave drives x and lateralMotion drives y.
		if (!vertical) {
			velocity = new Vector2(waveSpeed, lateralMotion);
		}
		rigidbody2D.velocity = velocity;
		// The limit is 0.9 screen widths left of the screen's left edge.
		if (gameObject.transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * -.9f, 0)).x) {
			gameObject.SetActive(false);
		}
	}
}
