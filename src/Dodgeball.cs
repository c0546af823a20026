/*
 * Projectile whose velocity is reset to the fired force every physics step; any collision flips
 * its vertical speed to bounce it, and it destroys itself once it is more than a screen width past
 * either side.
 */
using UnityEngine;

public class Dodgeball : MonoBehaviour {
	
	float forward;
	float verticalMove;
	
	public void Fire(Vector2 force) {
		forward = force.x;
		verticalMove = force.y;
		
		Debug.Log ("fire: " + forward + ", " + verticalMove);
	}
	
	void FixedUpdate() {
		rigidbody2D.velocity = new Vector2(forward, verticalMove);
		
		Vector3 leftSide = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Screen.width * -1f, 0)); //left side of screen
		Vector3 rightSide = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Screen.width * 2f, 0)); //right side of screen
		if ((gameObject.transform.position.x < leftSide.x) || (gameObject.transform.position.x > rightSide.x)) {
			DestroyObject(gameObject);
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
        verticalMove *= -1f; //just change the direction
    }
}
