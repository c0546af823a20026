/*
 * Smoothly tracks the player along x each physics step, keeping them at viewport x equal to
 * forward; while a "BossInstance" object exists, forward ramps up so more screen shows behind the
 * player, and "EngineObject" is moved to the camera's position.
 */
using UnityEngine;

public class CameraFocus : MonoBehaviour {

	public float dampTime = 0.15f;
	public Transform target;
	
	float forward;
	
	private Vector3 velocity = Vector3.zero;

	// Use this for initialization
	void Start () {
		forward = 0.01f;
		target = GameObject.Find("Player").transform;
	}
	
	void FixedUpdate () {
		if (target) {
            if (GameObject.Find("BossInstance")) { //if there is a boss
				// Rises 0.01 per step, so going from 0.01 to 0.4 takes about 39 physics steps; it
				// falls back the same way once the boss is gone.
				if (forward < 0.4f) {
					forward += 0.01f;
				}
			}
			else { //else no boss
				if (forward > 0.01f) {
					forward -= 0.01f;
				}
			}
			
			Vector3 temp = camera.WorldToViewportPoint(target.position);
			
			// The offset between the player and the world point at viewport (forward, 0.5) is how
			// far the camera must slide; only its x part is kept.
			Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(forward, 0.5f, temp.z)); //new position relative to player
			delta.y = 0;
			delta.z = 0;
			Vector3 destination = transform.position + delta;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
			
			GameObject.Find("EngineObject").transform.position = transform.position;
		}
	}
}
