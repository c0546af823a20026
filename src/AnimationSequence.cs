/*
 * Plays the intro cutscene. The school backdrop named shot0 slides left until it leaves the
 * screen. Then each prefab in animationList is spawned in turn, and its first Spine animation
 * plays once. Each prefab needs a first child with SkeletonAnimation and a Subtitle component on
 * its root, which receives subSkin. After the final shot the character select scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimationSequence : MonoBehaviour {
	/// <summary>
	/// first stays true until the backdrop has left the screen, and it guards the one-time start of
	/// the sequence.
	/// </summary>
	private bool first;
	private bool last;
	private GameObject school;
	public GameObject schoolShot;
	public List<GameObject> animationList;
	public GUISkin subSkin;

	private GameObject currentShotAnim;
	private int currentShotNum;

	// Use this for initialization
	void Start () {
		first = true;
		last = false;
		currentShotNum = 0;
		school = GameObject.Find("shot0");
	}
	
	void Update()
	{
		if (first)
		{
			school.transform.Translate(new Vector3(-0.1f,0f,0f));
			// Compares against the world x of the screen's bottom-left corner, so the slide ends
			// once the backdrop's pivot crosses the left edge.
			if (school.transform.position.x < Camera.main.ScreenToWorldPoint( new Vector2(0f,0f)).x)
			{
				first = false;
				currentShotAnim = (GameObject)GameObject.Instantiate(animationList[currentShotNum],new Vector3(0,0,9),Quaternion.identity);
				SkeletonDataAsset animSkeleton = currentShotAnim.transform.GetChild(0).GetComponent<SkeletonAnimation>().skeletonDataAsset;
				float time = animSkeleton.GetSkeletonData(true).animations[0].duration;

				currentShotAnim.transform.GetChild(0).GetComponent<SkeletonAnimation>().state.SetAnimation(0, animSkeleton.GetSkeletonData(true).animations[0],false);
				currentShotAnim.GetComponent<Subtitle>().subSkin = subSkin;

				DestroyObject(school);

				StartCoroutine(cutToNext(time));
			}
		}
		else if (last)
		{

		}
	}

	/// <summary>
	/// Each run waits out the current shot and advances currentShotNum. Unless the list is
	/// finished, it spawns the next shot and starts itself again with that shot's duration. With
	/// three shots, shot 0 starts from Update, then shot 1 plays, then shot 2 plays with last set.
	/// After shot 2 the index is 3 and the scene changes.
	/// </summary>
	IEnumerator cutToNext(float time)
	{
		yield return new WaitForSeconds(time);
		currentShotNum++;
		if (currentShotNum >= animationList.Count)
		{
			Application.LoadLevel("CharacterSelectScene");
		}
		else if (currentShotNum == animationList.Count -1)
		{
			last = true;
			Vector3 pos = new Vector3(0,0,9);
			DestroyObject (currentShotAnim);
			
			Debug.Log ("shotno: " + currentShotNum);
			currentShotAnim = (GameObject)GameObject.Instantiate(animationList[currentShotNum],pos,Quaternion.identity);
			Debug.Log ("shot: " + currentShotAnim);
			currentShotAnim.GetComponent<Subtitle>().subSkin = subSkin;
			SkeletonDataAsset animSkeleton = currentShotAnim.transform.GetChild(0).GetComponent<SkeletonAnimation>().skeletonDataAsset;
			float time2 = animSkeleton.GetSkeletonData(true).animations[0].duration;
			Debug.Log ("time: " + time2);
			
			currentShotAnim.transform.GetChild(0).GetComponent<SkeletonAnimation>().state.SetAnimation(0, animSkeleton.GetSkeletonData(true).animations[0],false);
			
			StartCoroutine(cutToNext(time2));
		}
		else
		{
			last = false;
			Vector3 pos = new Vector3(0,0,9);
			DestroyObject (currentShotAnim);

			Debug.Log ("shotno: " + currentShotNum);
			currentShotAnim = (GameObject)GameObject.Instantiate(animationList[currentShotNum],pos,Quaternion.identity);
			Debug.Log ("shot: " + currentShotAnim);
			currentShotAnim.GetComponent<Subtitle>().subSkin = subSkin;
			SkeletonDataAsset animSkeleton = currentShotAnim.transform.GetChild(0).GetComponent<SkeletonAnimation>().skeletonDataAsset;
			float time2 = animSkeleton.GetSkeletonData(true).animations[0].duration;
			Debug.Log ("time: " + time2);
			
			currentShotAnim.transform.GetChild(0).GetComponent<SkeletonAnimation>().state.SetAnimation(0, animSkeleton.GetSkeletonData(true).animations[0],false);
			
			StartCoroutine(cutToNext(time2));
		}

	}
}
