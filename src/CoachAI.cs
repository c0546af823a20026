/*
 * Boss that chases the player and pitches balls: move gives it 1.1 times the player's speed
 * whenever it falls left of a point near the screen's left edge, and launch fires after 5 seconds,
 * then reschedules itself every gunCooldown seconds. passAssociations must supply the ball prefab
 * before the first launch; giveUp stops both moving and pitching and destroys the boss 5 seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoachAI : BossAI {

	public Object ball; //prefab needed when passAssociations called
	
	bool keepGoing;
	
	float gunCooldown = 5f; //float variables
	
	// Use this for initialization
	void Start () {
		StartCoroutine(launch(5f));
		keepGoing = true;
	}
	
	void FixedUpdate() {
		bossPos = gameObject.transform.position; //update parent variables for references
		
		move();
		attack();
	}

	protected override void move() {
		if (keepGoing) {
			Vector3 onScreen = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(0.1f, 0));
			if (bossPos.x < onScreen.x) {
				rigidbody2D.velocity = new Vector2(GameObject.Find("Player").GetComponent<PlayerCharacter>().speed * 1.1f, rigidbody2D.velocity.y);
			}
		}
	}
	
	protected override void attack() {
		//nothing
	}
	
	IEnumerator launch(float time) { //pitching
		yield return new WaitForSeconds(time);
		if (keepGoing) {
			ServiceLocator.getFXManager().playFX(8);
			// Angle in radians, about 11 to 34 degrees; cos and sin times 500 give a force of
			// length 500, e.g. 0.4 gives about (461, 195) before the boss's own velocity is added.
			float angle = Random.Range(0.2f, 0.6f);
			float angleX = Mathf.Cos(angle) * 500f; //constant
			float angleY = Mathf.Sin(angle) * 500f;
			
			Vector3 startPoint = gameObject.transform.position;
			startPoint.y += 10f;
			GameObject projectile = Instantiate(ball, startPoint, Quaternion.identity) as GameObject;
			
			Vector2 firingForce = new Vector2(angleX, angleY);
			firingForce += rigidbody2D.velocity;
			projectile.GetComponent<Dodgeball>().Fire(firingForce);
			
			StartCoroutine(launch(gunCooldown));
		}
	}
	
	public override void passAssociations(List<Object> associatedObjects) { //script specific association
		ball = associatedObjects[0];
	}
	
	public override void giveUp() {
		keepGoing = false;
		StartCoroutine(die(5f));
	}
	
	IEnumerator die(float time) {
		yield return new WaitForSeconds(time);
		DestroyObject(gameObject);
	}
}
