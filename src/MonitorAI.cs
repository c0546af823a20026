/*
 * Drives a boss that switches between a driving form and a flying form. Start ties normal speed to
 * the player's speed and queues the first dash after dashCooldown seconds. The dash coroutine
 * raises speed, move carries the boss across the screen until it passes an edge, and changeForm
 * then swaps form, cancels the dash and queues the next one. giveUp stops movement and destroys
 * the boss five seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MonitorAI : BossAI
{
	private bool flying;
	private bool dashing;
	private bool keepGoing;
	private float speed;
	private float normalSpeed;
	private float dashSpeed;
	private float jumpForce;
	private float dashCooldown = 5f;

	void Start()
	{ // hard coded for gameplay purposes
		flying = false;
		dashing = false;
		normalSpeed = GameObject.Find("Player").GetComponent<PlayerCharacter>().speed;
		GameObject.Find("HallMonitorFlyAnim").renderer.enabled = false;
		dashSpeed = normalSpeed * 2f;
		jumpForce = 1f;
		keepGoing = true;
		speed = normalSpeed;
		StartCoroutine(dash(dashCooldown));
	}

	void FixedUpdate()
	{
		bossPos = gameObject.transform.position;
		move();
		attack();

	}

	protected override void move()
	{
		if (keepGoing)
		{
			if (!flying)
			{
				landMove();
			}
			else
			{
				airMove();
			}
		}
	}

	private void landMove()
	{
		bossPos = gameObject.transform.position;
		Vector3 onScreen = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector2(Screen.width * 0.1f, 0));
		Vector3 rightSide = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector2(Screen.width * 1.1f, 0));
		if (!dashing)
		{
			// Without a dash, the driving form acts only when it falls behind the 10% mark; there
			// it is pushed forward at 1.1 times normal speed.
			if (bossPos.x < onScreen.x)
			{ // left wall
				// only adjust horizontal speed
				rigidbody2D.velocity = new Vector2((speed) * 1.1f, rigidbody2D.velocity.y);
			}
		}
		else
		{
			// During a dash, speed is dashSpeed, so the boss runs at 2.2 times the player's speed
			// until it passes 110% of the screen width.
			rigidbody2D.velocity = new Vector2((speed) * 1.1f, rigidbody2D.velocity.y);
			if (bossPos.x > rightSide.x)
			{
				changeForm();
			}
		}
	}

	private void airMove()
	{
		float vert = 0;

		bossPos = gameObject.transform.position;
		Vector3 onScreen = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector2(Screen.width * -0.3f, 0));
		Vector3 rightSide = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector2(Screen.width * 0.9f, 0));

		if (!dashing)
		{
			speed = normalSpeed;
			// While it is below the player, the boss adds jumpForce to its vertical velocity on
			// every step.
			if (bossPos.y < GameObject.Find("Player").transform.position.y)
			{
				Debug.Log("Need to ascend");
				vert = jumpForce;
			}

			if (bossPos.x < rightSide.x)
			{
				rigidbody2D.velocity = new Vector2(speed, rigidbody2D.velocity.y + vert);
			}
			else
			{
				// if past the right side, don't move horizontally
				rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y + vert);
			}
		}
		else
		{
			// A flying dash has negative speed, so the boss flies backward at 2.2 times normal
			// speed until it passes -30% of the screen width.
			rigidbody2D.velocity = new Vector2((speed) * 1.1f, rigidbody2D.velocity.y);
			if (bossPos.x < onScreen.x)
			{
				changeForm();
			}

		}
	}


	protected override void attack()
	{
		// nothing

	}

	private void changeForm()
	{
		if (flying)
		{
			GameObject.Find("HallMonitorFlyAnim").renderer.enabled = false;
			GameObject.Find("HallMonitorDriveAnim").renderer.enabled = true;
			flying = false;
			Debug.Log("Monitor landing");
			rigidbody2D.velocity = new Vector2(0, 0);
		}
		else
		{
			GameObject.Find("HallMonitorDriveAnim").renderer.enabled = false;
			GameObject.Find("HallMonitorFlyAnim").renderer.enabled = true;
			flying = true;
			Debug.Log("Monitor taking off");
			rigidbody2D.velocity = new Vector2(0, 0);
		}
		//stop dash
		dashing = false;
		speed = normalSpeed;
		StartCoroutine(dash(dashCooldown));

	}

	private IEnumerator dash(float time)
	{
		// this throws the monitor further back, which makes human right click accuracy easier too
		yield return new WaitForSeconds(time);
		Debug.Log("Dash starting");
		// A dash starts only if the boss has not given up and is not already dashing; in flying
		// form the direction is reversed.
		if (keepGoing && !dashing)
		{
			dashing = true;
			speed = dashSpeed;
			if (flying)
			{
				Debug.Log("Flying Dash");
				speed = speed * -1f;
			}

		}

	}

	public override void passAssociations(List<Object> associatedObjects)
	{
		// monitor has no associates
	}

	public override void giveUp()
	{
		// Once keepGoing is false, move no longer sets the velocity.
		keepGoing = false;
		StartCoroutine(die(5));
	}

	private IEnumerator die(float time)
	{
		yield return new WaitForSeconds(time);
		DestroyObject(gameObject);
	}

}
