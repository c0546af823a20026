using UnityEngine;
using System.Collections.Generic;

public class BossLogic : MonoBehaviour {
	
	public string individualAI;
	public List<Object> associatedObjects;

	private BossAI ai;
	
	// Use this for initialization
	void Start () {
		//add correct AI script
		ai = gameObject.AddComponent(individualAI) as BossAI;
			
		//pass associations to AI
		ai.passAssociations(associatedObjects);
	}
	
	void FixedUpdate() {
		
	}

	public void giveUp() {
		ai.giveUp();
	}
}
