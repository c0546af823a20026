/*
 * Contract for achievement managers that mark a Mission satisfied or completed.
 */
using UnityEngine;

public abstract class IAchievementManager : MonoBehaviour {

	public abstract void satisfyMission(Mission mission);
	
	public abstract void completeMission(Mission mission);
}
