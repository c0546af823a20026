/*
 * Saves each child's starting local position once in Awake, so that Initialize can turn every
 * child back on, put it back where it began and show the pattern again after children were moved
 * or turned off.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sequence : MonoBehaviour 
{
	
	private List<Transform> children; 
	private List<Vector3> childrenPositions;
	
	public SequenceType type; 
	
	public int weight; 
	
	public float minHeight;
	public float maxHeight;
	
	void Awake () {
		
		children = new List <Transform>();
		childrenPositions = new List<Vector3>();
		
		foreach(Transform t in gameObject.transform){
			children.Add(t);
			childrenPositions.Add(new Vector3(t.localPosition.x, t.localPosition.y, t.localPosition.z));
		}	
		return;
	}	
	
	public void Initialize(){
		for(int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).gameObject.SetActive(true);
			// Position i is matched to child i, so this depends on the children keeping the order
			// they had when Awake ran.
			transform.GetChild(i).localPosition = new Vector3(childrenPositions[i].x, childrenPositions[i].y, childrenPositions[i].z);
		}
		
		gameObject.SetActive(true);
	}
}
