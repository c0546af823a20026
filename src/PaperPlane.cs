/*
 * A projectile that gets one force push from Fire and is destroyed once it is more than a screen
 * width left of the view or past twice the screen width.
 */
using UnityEngine;

public class PaperPlane : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	public void Fire(Vector2 force)
	{
		rigidbody2D.AddForce(force);
	}

	void FixedUpdate()
	{
		Vector3 leftSide = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Screen.width * -1f, 0));
		Vector3 rightSide = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Screen.width * 2f, 0));
		if (gameObject.transform.position.x < leftSide.x || gameObject.transform.position.x > rightSide.x)
		{
			DestroyObject(gameObject);
		}
	}
}
