/*
 * Base for boss enemies. Start caches the object named Player and the boss's starting position for
 * subclasses, which supply moving, attacking, association handling and giving up.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BossAI : MonoBehaviour {

	protected Vector3 bossPos;
	protected GameObject player;

	void Start () {
		player = GameObject.Find ("Player");
		bossPos = gameObject.transform.position;

	}
	
	void FixedUpdate () {
	}

	protected abstract void move();
	
	protected abstract void attack();
	
	public abstract void passAssociations(List<Object> associatedObjects);

	public abstract void giveUp ();

}
