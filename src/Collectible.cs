/*
 * Pickup that, on touching the player, plays a sound by item type, adds its value to the run
 * totals and deactivates itself; a coin touching a "magField" while the magnet is on becomes
 * pulled and heads toward a point offset from the player each frame.
 */
using UnityEngine;

public class Collectible : MonoBehaviour {
   
	public CollectibleItems itemType;
	public int value;
	
	public bool pulled;
	
	float pullRate;
	
	void Start() {
		pulled = false;
		pullRate = 0.6f;
	}
	
	void Update() {
        if (pulled) {
			Vector3 aim = GameObject.Find("RunDataObject").GetComponent<SingleRunData>().playerPos();
			aim.x += 5f;
			aim.y -= 5f;
			// Moves 60% of the remaining gap per frame, e.g. 10 units away moves 6, then 2.4.
			Vector3 step = new Vector3((aim.x - gameObject.transform.position.x) * pullRate, (aim.y - gameObject.transform.position.y) * pullRate, 0);
			gameObject.transform.Translate(step);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player") {
			if (itemType == CollectibleItems.COIN) {
				ServiceLocator.getFXManager().playFX(6);
			}
			else if (itemType == CollectibleItems.TOKEN) {
				ServiceLocator.getFXManager().playFX(12);
			}
			GameObject.Find("RunDataObject").GetComponent<SingleRunData>().incItem(itemType, value);
			pulled = false;
			gameObject.SetActive(false);
		}
		else if ((other.gameObject.tag == "magField") && (itemType == CollectibleItems.COIN)) {
			if (GameObject.Find("RunDataObject").GetComponent<SingleRunData>().magnetOn()) {
				pulled = true;
			}
		}
	}
}
