/*
 * Calls die on the object named Player when a Player-tagged collider enters this trigger.
 */
using UnityEngine;




public class Hazard : MonoBehaviour
{
	public Hazards hazardType;
	
	private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Player") )
		{
			Debug.Log("hazard collide");
			GameObject.Find("Player").GetComponent<PlayerCharacter>().die();
		}
	}
}
