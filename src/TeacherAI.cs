/*
 * Drives a boss that keeps pace near the left edge of the view and throws a paper plane on a timed
 * loop. FixedUpdate moves it each physics step, and attack does nothing because firing runs on a
 * coroutine chain. windUp waits gunCooldown and starts the shoot animation, launch throws halfway
 * through it, and followThrough returns to running after the other half and restarts windUp.
 * giveUp breaks the chain and destroys the boss five seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TeacherAI : BossAI
{
	public Object plane;
	private bool keepGoing;
	/// <summary>
	/// With a 1.2 s shoot animation, each cycle takes 5 + 0.6 + 0.6 = 6.2 s.
	/// </summary>
	private float gunCooldown = 5;
	
	// Use this for initialization
	void Start ()
	{
		// start firing the gun
		StartCoroutine(windUp(gunCooldown));
		keepGoing = true;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		bossPos = gameObject.transform.position;
		
		move();
		attack();
	}
	
	protected override void move(){
		if(keepGoing){
			Vector3 onScreen = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(0.1f, 0)); // essentially how close teacher gets to player
			// It only speeds up while behind that point, to 1.1 times the player's speed with its
			// vertical velocity kept; once level or ahead, nothing is set here.
			if(bossPos.x<onScreen.x){
				rigidbody2D.velocity = new Vector2(GameObject.Find("Player").GetComponent<PlayerCharacter>().speed*1.1f, rigidbody2D.velocity.y);
			}
		}
	}
	
	protected override void attack(){
		// only fire gun on our own clock, not here
	}
	
	// my version for wait for seconds
	private IEnumerator windUp(float time)
	{
		yield return new WaitForSeconds(time);
		SkeletonAnimation animSkeleton = gameObject.GetComponent<SkeletonAnimation>();
		animSkeleton.animationName = "shoot";
		float animTime = animSkeleton.skeletonDataAsset.GetSkeletonData(true).FindAnimation("shoot").duration;
		StartCoroutine(launch(animTime*0.5f));
    }
	
	private IEnumerator launch(float time){
		yield return new WaitForSeconds(time);
		
		// disable this if we give up
		if(keepGoing){
			// play the sound
			ServiceLocator.getFXManager().playFX(8);
			
			// Pick a random direction to throw in between roughly 11 and 34 degrees
			float angle = UnityEngine.Random.Range(0.2f, 0.6f); 
			// For an angle of 0.4 this gives a force of about (4605, 1947).
			float angleX = Mathf.Cos(angle)*5000;
			float angleY = Mathf.Sin(angle)*5000;
			
			// place just above "bullet hole"
			Vector3 startPoint = gameObject.transform.position;
			startPoint.y += 10;
			
			// Initialize the projectile
			GameObject projectile = (GameObject)Instantiate(plane, startPoint, Quaternion.identity);
			
			// Give it some force
			Vector2 firingForce = new Vector2(angleX,angleY);
			// Adding the teacher's own velocity makes the plane leave moving along with it.
			firingForce += rigidbody2D.velocity;
			projectile.GetComponent<PaperPlane>().Fire(firingForce);
			
			// Only a launch that fires schedules the next cycle, so after giveUp the loop ends
			// here.
			StartCoroutine(followThrough(time));
		}

	}
	
	private IEnumerator followThrough(float time)
	{
		yield return new WaitForSeconds(time);
		SkeletonAnimation animSkeleton = gameObject.GetComponent<SkeletonAnimation>();
		animSkeleton.animationName = "run";
		StartCoroutine(windUp(gunCooldown));
	}
	
	// center passes forward the objects associated with th boss (needed for making missiles)
	public override void passAssociations(List<Object> associatedObjects){
		// Only the first object is used, as the plane prefab, so the list needs at least one
		// entry.
		plane = associatedObjects[0];
	}
	
	// message to stop attacking and go away
	public override void giveUp(){
		// Clearing keepGoing stops both the forward push in move and any further throws.
		keepGoing = false;
		StartCoroutine(die(5));
	}
	
	private IEnumerator die(float time){
		yield return new WaitForSeconds(time);
		DestroyObject(gameObject);
	}
	

}
