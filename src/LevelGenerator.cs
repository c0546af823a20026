/*
 * Builds an endless side-scrolling level around the camera by reusing pooled objects instead of
 * creating new ones. Start fills pools of wall backgrounds, floor and ceiling barriers, parallax
 * images and obstacle sequences, and places the first of each. FixedUpdate then moves whatever has
 * fallen behind the camera to the leading edge. Obstacle sequences come out of sequencePool
 * through pickSequence and are tracked in spriteList while active. Player travel drives a boss
 * cycle: bossTriggered spawns the boss, and bossLeave dismisses it and sets a bounty that steers
 * the next picks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class LevelGenerator : MonoBehaviour
{

	 
	public GameObject barrierObject;
	public List<Object> sequenceList;
	public List<Object> bgList;
	public List<Sprite> wallImages;
	public Object bossBluePrint;
	public Object token;

	public Vector2 bossSpawn;

	public List<GameObject> bgPool;
	public List<GameObject> sequencePool;
	public Queue backgrounds;
	public float bgWidth;
	public GameObject myCamera;
	public GameObject parallaxBGImage;
	public bool bossExists;

	private GameObject playerObj;

	//list of sums of the weights, nonweighted 
	List<int> sequenceWeights;
	/// <summary>
	/// Sum of the weights of the sequences now in sequencePool. It is kept in step as items leave
	/// and return, and pickSequence rebuilds it from scratch in its weighted branch.
	/// </summary>
	int totalSequenceWeight;

	/// <summary>
	/// Number of post-boss picks still governed by the bounty rules in pickSequence. bossLeave sets
	/// it to bossBounty, each bounty pick lowers it by one, and weighted picking resumes at zero.
	/// </summary>
	private int bossBountyAvailable;
	private int bossBounty;

	private Object bossInstance;

	public float bossPeriod;
	private float lastBossDist;

	private float wallDepth;
	private float tokenChance;

	List<GameObject> spriteList;

	List<GameObject> parallaxBGs;

	Queue floors;
	Queue ceilings;
	/// <summary>
	/// World x where the next sequence, background and floor pair will go; each one advances by its
	/// item's width whenever an item is placed there.
	/// </summary>
	float generatedObjectsUpTo;
	float generatedBGsUpTo;
	float generatedFloorsUpTo;
	float floorWidth;
	private float midVert;
	private Vector3 minVertPoint;
	private Vector3 maxVertPoint;
	private float nextParallaxPos;
	private float parallaxWidth;

	void Awake()
	{
		Debug.Log("LevelGenerator is awake");

	}
	// Use this for initialization
	void Start()
	{

		// Starting half a period back puts the first boss at half a period of travel: with
		// bossPeriod 1000 this is -500, so the trigger fires once travel passes 500.
		lastBossDist = bossPeriod * -0.5f;
		bossBounty = 3;
		bossBountyAvailable = 0;

		myCamera = GameObject.Find("Main Camera");
		playerObj = GameObject.Find("Player");

		nextParallaxPos = 16.3f;
		parallaxWidth = 150.0f;

		//initialize total weight
		totalSequenceWeight = 0;

		float middleBand = Screen.height * 0.1f;
		float heightMax = Screen.height * 0.8f;

		minVertPoint = Camera.main.ScreenToWorldPoint(new Vector2(0f, middleBand)); // starting point for new level, top, and bottom
		maxVertPoint = Camera.main.ScreenToWorldPoint(new Vector2(0f, heightMax));

		Debug.Log("min: " + minVertPoint + ", max: " + maxVertPoint);

		tokenChance = 1.0f;

		bossExists = false;

		wallDepth = 22;
		midVert = myCamera.camera.ScreenToWorldPoint(new Vector2(0, Screen.height * 0.45f)).y; // because y axis
		floorWidth = 50; // hard coded values of each background, parralax effects, may change

		// set object pools
		bgPool = new List<GameObject>();
		sequencePool = new List<GameObject>();
		spriteList = new List<GameObject>();

		backgrounds = new Queue();
		floors = new Queue();
		ceilings = new Queue();

		parallaxBGs = new List<GameObject>();

		// Floors start one width behind zero. With floorWidth 50 the five pairs sit at -50, 0, 50,
		// 100 and 150, which leaves generatedFloorsUpTo at 200.
		generatedFloorsUpTo = -floorWidth;
		generatedBGsUpTo = -bgWidth * 1.5f; // hard coded - generation starts off screen for first few
		generatedObjectsUpTo = 400;


		// Three images 150 apart, at x 16.3, 166.3 and 316.3, leave nextParallaxPos at 466.3 as
		// the slot for the next recycled image.
		for (int i = 0; i < 3; i++) {
			GameObject tempBG =  (GameObject) Instantiate(parallaxBGImage,new Vector3(nextParallaxPos,-8.4f, 25.0f), Quaternion.identity);
			nextParallaxPos += parallaxWidth;
			parallaxBGs.Add(tempBG);
		}

		// sets up blank background objects
		for (int i = 0; i < wallImages.Count; i++)
		{
			GameObject tempObject = (GameObject)Instantiate(bgList[0], new Vector3(0f, 0f, 0f), Quaternion.identity);
			tempObject.GetComponent<SpriteRenderer>().sprite = wallImages[i];
			tempObject.renderer.enabled = false;
			bgPool.Add(tempObject);
		}

		// Five random pool entries are shown in a row from 1.5 widths left of zero. Each is
		// removed from bgPool while on screen, so this needs at least five wall images.
		for (int i = 0; i < 5; i++) {
			int index = Random.Range(0, bgPool.Count);
			bgPool[index].transform.position = new Vector3(generatedBGsUpTo, midVert, wallDepth);
			bgPool[index].renderer.enabled = true;
			backgrounds.Enqueue(bgPool[index]);
			bgPool.RemoveAt(index);
			generatedBGsUpTo += bgWidth;
		}

		// sets up floor and ceil
		for (int i = 0; i < 5; i++) {
			
			GameObject tempFloor = (GameObject) Instantiate(barrierObject, new Vector3(generatedFloorsUpTo, -30 , 10), Quaternion.identity);
			GameObject tempCeil = (GameObject) Instantiate(barrierObject, new Vector3(generatedFloorsUpTo, 23, 10), Quaternion.identity);
			floors.Enqueue(tempFloor);
			ceilings.Enqueue(tempCeil);
			generatedFloorsUpTo += floorWidth;
		}

		// Each sequence prefab is instantiated once and kept inactive, so a sequence can be in
		// play only once at a time. Its weight counts toward the total only while it is pooled.
		for (int i = 0; i < sequenceList.Count; i++)
		{
			GameObject tempObject = (GameObject)Instantiate(sequenceList[i], new Vector3(0f, 0f, 0f), Quaternion.identity);
			tempObject.SetActive(false);
			sequencePool.Add(tempObject);
			totalSequenceWeight += tempObject.GetComponent<Sequence>().weight;
		}
		for (int i = 0; i < 5; i++)
		{
			int selection = pickSequence();
			float vertPos = pickHeight(selection);
			sequencePool[selection].transform.position = new Vector3(generatedObjectsUpTo, vertPos, 10f);
			sequencePool[selection].SetActive(true);
			spriteList.Add(sequencePool[selection]);
			totalSequenceWeight -= sequencePool[selection].GetComponent<Sequence>().weight;
			sequencePool.RemoveAt(selection);
			generatedObjectsUpTo += 100;
		}

		// player can't hit barrierObject
		Physics2D.IgnoreLayerCollision(8, 9);
		Physics2D.IgnoreLayerCollision(8, 11);
		Physics2D.IgnoreLayerCollision(9,10);
		Physics2D.IgnoreLayerCollision(9, 11);

		ServiceLocator.getMusicManager().playBGMusic((int)BGMusicIndexes.LEVEL_REGULAR);

	}

	void FixedUpdate()
	{
		if (Time.timeScale != 0f)
		{
			// Integer Random.Range returns 0 to 9999, so only 0 passes a tokenChance of 1: about
			// one token per 10000 fixed steps.
			if (Random.Range(0, 10000) < tokenChance)
			{
				Instantiate(token, new Vector3(0f, 0f, 0f), Quaternion.identity);
			}

			float playersTravel = playerObj.GetComponent<PlayerCharacter>().getDistance();

			// Past half a period since the last trigger, any boss is dismissed; a new boss needs a
			// full period. Example with bossPeriod 1000 and a trigger at 500: the boss leaves past
			// 1000 and the next arrives past 1500.
			if (playersTravel > lastBossDist + (bossPeriod * 0.5f))
			{
				if (bossExists)
				{
					bossLeave();
				}
				if (playersTravel > lastBossDist + bossPeriod && !bossExists)
				{
					Debug.Log("Boss trigger now");
					lastBossDist = playersTravel;
					bossTriggered();
				}
			}

			// Takes any item off screen and returns it in the the pool
			if (spriteList.Count > 1)
			{
				// Only the oldest active sequence is checked, one per step, and the last one is
				// never removed. It returns to the pool once it is 300 units behind the camera.
				GameObject closestObj = spriteList[0];
				if (closestObj.transform.position.x < myCamera.transform.position.x - 300.0f)
				{
					spriteList.RemoveAt(0);
					closestObj.SetActive(false);
					sequencePool.Add(closestObj);
					totalSequenceWeight += closestObj.GetComponent<Sequence>().weight;
				}
			}

			// spreads sequences out
			if (!bossExists && spriteList.Count < 5)
			{
				// Refilling pauses while a boss is present. A refilled sequence, unlike those
				// placed in Start, has Initialize called before it is reused.
				int selection = pickSequence();
				float placeHeight = pickHeight(selection);
				sequencePool[selection].transform.position = new Vector3(generatedObjectsUpTo, placeHeight, 10f);
				sequencePool[selection].SetActive(true);
				sequencePool[selection].GetComponent<Sequence>().Initialize();
				spriteList.Add(sequencePool[selection]);
				sequencePool.RemoveAt(selection);
				generatedObjectsUpTo += 100;
			}

			if (playerObj.GetComponent<PlayerCharacter>().alive)
			{
				float backupSpeed = 0.06f;
				for (int i = 0; i < parallaxBGs.Count; i++) // this might cause small errors, because it's frame oriented
				{
					parallaxBGs[i].transform.Translate(new Vector3(backupSpeed, 0f, 0f));
				}
				nextParallaxPos += backupSpeed;
			}
			// The rearmost image jumps to the front once the camera is within one parallaxWidth of
			// the next slot.
			if (myCamera.transform.position.x > nextParallaxPos - parallaxWidth)
			{
				GameObject bg = parallaxBGs[0];
				parallaxBGs.RemoveAt(0);
				bg.transform.position = new Vector3(nextParallaxPos, bg.transform.position.y, bg.transform.position.z);
				parallaxBGs.Add(bg);
				nextParallaxPos += parallaxWidth;

			}

			// The oldest background goes back into the pool before a random one is drawn, so the
			// same image can come up again and the pool size stays constant.
			if (myCamera.transform.position.x > generatedBGsUpTo - (bgWidth * 2))
			{
				GameObject bg = (GameObject)backgrounds.Dequeue();
				bg.renderer.enabled = false;
				bgPool.Add(bg);
				int index = Random.Range(0, bgPool.Count);
				bgPool[index].transform.position = new Vector3(generatedBGsUpTo, midVert, wallDepth);
				bgPool[index].renderer.enabled = true;
				backgrounds.Enqueue(bgPool[index]);
				bgPool.RemoveAt(index);
				generatedBGsUpTo += bgWidth;

			}

			if (myCamera.transform.position.x > generatedFloorsUpTo - (floorWidth * 2))
			{
				GameObject floor = (GameObject)floors.Dequeue();
				GameObject ceil = (GameObject)ceilings.Dequeue();
				floor.transform.position = new Vector3(generatedFloorsUpTo, -30, 10);
				ceil.transform.position = new Vector3(generatedFloorsUpTo, 23, 10);
				generatedFloorsUpTo += floorWidth;
				floors.Enqueue(floor);
				ceilings.Enqueue(ceil);
			}
		}
	}


	public void Kill(Object killed)
	{
		int i = spriteList.FindIndex(o => o == killed);
		spriteList.RemoveAt(i);
		DestroyObject(killed);
	}

	public void bossTriggered()
	{
		ServiceLocator.getMusicManager().playBGMusic((int)BGMusicIndexes.LEVEL_REGULAR_BOSS, ServiceLocator.getFXManager().playFX(3) * 0.8f);
		Debug.Log("triggered boss");
		//reset the cam screen to have a proper center in bounds
		Vector3 spawnPoint = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * bossSpawn.x, Screen.height * bossSpawn.y));
		spawnPoint.z = 1f;
		bossInstance = Instantiate(bossBluePrint, spawnPoint, Quaternion.identity);
		bossInstance.name = "BossInstance";
		bossExists = true;

		// Starting just over the limit forces at least one pass. The loop then pools sequences
		// from the end of spriteList while they lie more than 300 past the camera, and stops at
		// the first nearer one or an empty list.
		float size = myCamera.transform.position.x + 301; // initial val
		while (size > myCamera.transform.position.x + 300)
		{
			int last = spriteList.Count - 1;
			if (last < 0)
			{
				break; // no sequences to get rid of
			}
			GameObject farthest = spriteList[last];
			size = farthest.transform.position.x;
			if (farthest.transform.position.x > myCamera.transform.position.x + 300)
			{
				spriteList.RemoveAt(last);
				farthest.SetActive(false);
				sequencePool.Add(farthest);
				totalSequenceWeight += farthest.GetComponent<Sequence>().weight;
			}
			
		}
	}

	public void bossLeave()
	{
		// The steps after this block run whether or not a boss exists, so any call pushes the next
		// sequence 500 past the camera and restarts the bounty.
		if (bossExists)
		{
			bossBountyAvailable = bossBounty;
			ServiceLocator.getMusicManager().playBGMusic((int)BGMusicIndexes.LEVEL_REGULAR);
			Debug.Log("bored boss");
			((GameObject)bossInstance).GetComponent<BossLogic>().giveUp();
			bossExists = false;
		}

		//push generation ahead of the camera, to enable a smooth entrance
		generatedObjectsUpTo = myCamera.transform.position.x + 500;
		bossBountyAvailable = bossBounty;
	}

	private float pickHeight(int seqIndex)
	{
		float pos = minVertPoint.y;
		// With randChoice fixed at 5, the second branch runs: the sequence is set so that its
		// maxHeight reaches maxVertPoint.y.
		int randChoice = 5;
		if (randChoice < 4) // low
		{
			pos = minVertPoint.y - sequencePool[seqIndex].GetComponent<Sequence>().minHeight;
		}
		else if (randChoice < 6)
		{
			pos = maxVertPoint.y - sequencePool[seqIndex].GetComponent<Sequence>().maxHeight;
		}
		else if (randChoice < 7)
		{
			pos = minVertPoint.y + ((maxVertPoint.y - minVertPoint.y) * 0.3f);
		}
		else
		{
			pos = minVertPoint.y + ((maxVertPoint.y - minVertPoint.y) * 0.7f);
		}
		return pos;
	}

	/* 
	 * void -> int
	 * returns the index of the sequence chosen by weight from the pool
	 */
	private int pickSequence()
	{
		// With a full bounty, the first DRONELAND in the pool is taken; failing that, the last
		// OTHER or TIPPERFLOOD seen, or else index 0. The next picks prefer the first TIPPERFLOOD
		// in the same way, and weighted picking resumes at zero.
		int selection = 0;
		if (bossBountyAvailable == bossBounty)
		{ // drones
			for (int check = 0; check < sequencePool.Count; check++)
			{
				SequenceType seqType = sequencePool[check].GetComponent<Sequence>().type;
				if (seqType == SequenceType.DRONELAND)
				{
					bossBountyAvailable--;
					return check;
				}
				if (seqType == SequenceType.OTHER || seqType == SequenceType.TIPPERFLOOD)
				{
					selection = check;
				}
			}
			bossBountyAvailable--;
		}
		else if (bossBountyAvailable > 0)
		{
			for (int check = 0; check < sequencePool.Count; check++)
			{
				SequenceType seqType = sequencePool[check].GetComponent<Sequence>().type;
				if (seqType == SequenceType.TIPPERFLOOD)
				{
					bossBountyAvailable--;
					return check;
				}
				if (seqType == SequenceType.OTHER || seqType == SequenceType.DRONELAND)
				{
					selection = check;
				}
			}
			bossBountyAvailable--;
		}
		else
		{
			//refresh total, since removed items shouldn't be weighted
			totalSequenceWeight = 0;
			for (int i = 0; i < sequencePool.Count; i++)
			{
				totalSequenceWeight += sequencePool[i].GetComponent<Sequence>().weight;
			}

			// Walking from the end, index i wins when randSelector lies in [runningSum, runningSum
			// + weight). Example with weights 2, 3, 5: the total is 10, so 7 picks index 2, 4
			// picks index 1 and 1 picks index 0.
			int runningSum = totalSequenceWeight;
			int randSelector = Random.Range(0, totalSequenceWeight);

			for (int i = sequencePool.Count - 1; i >= 0; i--)
			{
				runningSum -= sequencePool[i].GetComponent<Sequence>().weight;
				if (randSelector >= runningSum)
				{
					selection = i;
					return selection;
				}
			}
			Debug.Log("This shouldn't be reached");
		}
		return selection;
	}
}
