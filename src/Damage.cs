/*
 * Kills the player on either a trigger overlap or a solid collision with anything tagged "Player",
 * so it works with both collider setups.
 */
using UnityEngine;

public class Damage : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player") {
			Debug.Log ("damage collide");
			GameObject.Find("Player").GetComponent<PlayerCharacter>().die();
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player") {
			Debug.Log ("damage collide");
			GameObject.Find("Player").GetComponent<PlayerCharacter>().die();
		}
	}
}
