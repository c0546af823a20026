using UnityEngine;
using System.Collections;
using System.Collections.Generic;
//Represents the player character script attached to the player game object
//makes the player move and respond to input, and communicates information to the other aspects of the script
public class PlayerCharacter: MonoBehaviour
{
	public GameObject pippaSpine;
	public GameObject tipperSpine;
	
	public bool alive; //whether or not the player is alive
	
	private GameObject playerSpine;
	
	//flags for state
	private PitchAngle pitch;   //whether descending or ascending, helps determine the animation state
	public Action currentAction; //whether transitioning in between actions nor performing a normal action
	private WholeScreenInputReceiver receiver; //the receiver of input
	private GameManager gm;
	private SingleRunData sr; //single run data to communicate to the gui
	private SkeletonAnimation sa;
	
	//flags for action
	private float startX;
	private float distanceTravelled;
	private bool hasShield;
	private int boostsLeft;
	private int maxBoosts;
	public bool hasMagnet;	
	public 	float speed;
	private float boostDuration;
	private float magnetDuration;
	private int magnetExtend;
	public	int boostExtend;
	
	//flags for physics/tech
	private bool newTap;
	private float regularSpeed;
	private float boostSpeed;
	
	//Unity initialization method
	void Awake()
	{
		Debug.Log("Player character script is awake");
		
		gm = GameObject.Find("EngineObject").GetComponent<GameManager>();
		sr = GameObject.Find("RunDataObject").GetComponent<SingleRunData>();
		
		
		GameObject spineToUse;
		
		//detect which character is being used and instantiate the appropriate spine component as a child
		if(gm.CurrentCharacter == Characters.PIPPA)
			spineToUse = pippaSpine;
		else
			spineToUse = tipperSpine;
		
		playerSpine = (GameObject)Object.Instantiate(spineToUse, gameObject.transform.position, Quaternion.identity);
		playerSpine.transform.parent = gameObject.transform;
		playerSpine.transform.Translate(new Vector3(2.5f, -15f, 0.0f));
		sa = playerSpine.GetComponent<SkeletonAnimation>();
		
		alive = true;
		
		startX = transform.position.x;
		distanceTravelled = 0.0f;
		
		//turn the shield off
		GameObject.FindGameObjectWithTag("playerShield").renderer.enabled = false;
	}
	
	//Use this for initialization, called after awake, and after any necessary calculation is performed from other awake calls
	void Start () 
	{   
		boostsLeft = 3;
		maxBoosts = 3;
		pitch = PitchAngle.LEVEL;
		currentAction = Action.STANDARD;
		
		regularSpeed = 50.0f;
		boostSpeed = regularSpeed*2.0f;
		
		newTap =true;
		 
		boostDuration = 10.0f;
		boostExtend = 0;
		
		magnetDuration = 15.0f;
		magnetExtend = 0;
		
		speed = regularSpeed;
		
		hasShield = false;
		hasMagnet = false;
	
		//for input
		receiver = sr.myCam.gameObject.GetComponent<WholeScreenInputReceiver>(); 
		
		//fix the friction and make sure Unity is updated to reflect this
		BoxCollider2D[] bColliders = sa.gameObject.GetComponents<BoxCollider2D>();
		
		foreach(BoxCollider2D bCollider in bColliders)
		{
			bCollider.sharedMaterial.friction = 0.0f;
			bCollider.enabled = false;
			bCollider.enabled = true;
		}
		
		Vector2 speedX = new Vector2(50.0f, 0);
		rigidbody2D.velocity = speedX;
	}
	
	//Unity's update method for logic based on time elapsed between frames, good for movement
	void FixedUpdate()
	{
		PitchAngle lastPitch = pitch;
		
		if(rigidbody2D.velocity.y > 40.0f) //40 is a good deadzone to make sure not to change the animation state way too often
			pitch = PitchAngle.ASCEND;
		else if(rigidbody2D.velocity.y > -40.00f)
			pitch = PitchAngle.LEVEL;
		else
			pitch = PitchAngle.DESCEND;
		
		if(pitch != lastPitch)
			//update the animation to the approprate pitch
			changeAnimPitch();
		
		distanceTravelled = (transform.position.x - startX)*0.025f; //0.025 ought to be close to accurate
		
		float velocityX = rigidbody2D.velocity.x;
		
		float tempTap = 0.0f; //flag mechanism so that the tap occurs once per fixed update, and not more often than this
		Vector2 newSpeed = new Vector2(0,0);
		
		//Here is the input checking for touch input and simulated mobile input
		if(receiver.hasInput()  && !sr.myCam.gameObject.GetComponent<HUDLayer>().buttonBeingPressed)
		{
			//if new tap, make the player go upwards
			if(newTap)
			{
				tempTap = 70.0f;
				newTap = false;
			}
		}
		else
			newTap = true;
		
		if(alive)
		{
			newSpeed = new Vector2(speed, (rigidbody2D.velocity.y + tempTap));
			rigidbody2D.velocity = newSpeed;
		}
		
		if(velocityX < 1.0f)
		{
			//if the player is no longer alive, and their velocity has stopped, and the ending falling animation is playing
			if(rigidbody2D.velocity.y == 0.0f && !alive & sa.animationName == "fallMiddle")
			{
				sa.loop = false;
				sa.animationName = "fallEnd";
				
				ServiceLocator.getFXManager().playFX((int)FXIndexes.PLAYER_SWISH_SOUND);
				
				StartCoroutine(finish(2.0f));
			}
		}
	}
	
	//Returns the distance in meters the player character has travelled, since the beginning of the game
	public float getDistance()
	{
		return distanceTravelled;
	}
	
	//Triggers the death of the player
	public void die()
	{
		//the rocket killing scenario, boost will protect against it 
		if(alive && speed!=boostSpeed)
		{
			if(hasShield)
			{
				//turn off the shield
				GameObject.FindGameObjectWithTag("playerShield").renderer.enabled = false;
				
				//allow the player a very short time to ressurrect before ending the game
				StartCoroutine(loseShield(2.0f));
			}
			else
			{
				ServiceLocator.getFXManager().playFX((int)FXIndexes.PLAYER_DIE_EXPLOSION);
				
				//update the boss with the fact the player died
				GameObject.Find("World").GetComponent<LevelGenerator>().bossLeave();
				
				//make it so that, during the death sequence, the player will fall, rather than slide, when hitting the floor
				BoxCollider2D[] bColliders = sa.gameObject.GetComponents<BoxCollider2D>();
				
				foreach(BoxCollider2D bCollider in bColliders)
				{
					bCollider.sharedMaterial.friction = 50.0f;
					bCollider.enabled = false;
					bCollider.enabled = true;
				}
				
				//Destroy any burners that might be alive
				GameObject[] burners = GameObject.FindGameObjectsWithTag("burner");
				
				foreach(GameObject burner in burners)
				{
					DestroyObject(burner);
				}
				
				//finally
				sa.loop = false;
				currentAction=Action.FALL;
				sa.animationName ="fallStart";
				
				alive = false;
				
				Debug.Log("sa: " + sa);
				
				float time = sa.skeletonDataAsset.GetSkeletonData(true).FindAnimation("fallStart").duration;
				
				StartCoroutine(fall(time));
			}
		}
	}
	
	//Triggers the ending sequence
	private IEnumerator finish(float time)
	{
		yield return new WaitForSeconds(time);
		
		sr.Died();
	}
	
	//lets the player ressurrect themselves after the ressurrect cloud interacts with them
	public void ressurrect()
	{
		//make it so the player slides off the ground rather than falls off
		BoxCollider2D[] bColliders = sa.gameObject.GetComponents<BoxCollider2D>();
		
		foreach(BoxCollider2D bCollider in bColliders)
		{
			bCollider.sharedMaterial.friction = 0.0f;
			bCollider.enabled = false;
			bCollider.enabled = true;
		}
		
		
		alive = true;
	}
	
	//triggers the activation of the shield
	public void activateShield()
	{
		ServiceLocator.getFXManager().playFX((int)FXIndexes.PLAYER_ACTIVATE_SHIELD);
		
		Debug.Log("Turn on shield");
		
		if(alive && !hasShield)
		{
			hasShield = true;
			GameObject.FindGameObjectWithTag("playerShield").renderer.enabled = true;
		}
	}
	
	//triggers the extended speed boost action
	public void boost()
	{
		ServiceLocator.getFXManager().playFX((int)FXIndexes.MAG_BOOST_SOUND);
		
		ServiceLocator.getMusicManager().playBGMusic((int)BGMusicIndexes.POWERUP_CHILL);
		
		currentAction=Action.BOOST;
		sa.animationName = "fastRocketFlight";
		
		if(alive && speed!=boostSpeed)
		{
			speed = boostSpeed;
			
			StartCoroutine(continueBoost(boostDuration));
		}
	}
	
	//Triggers the magnet tokens action
	public void activateMagnet()
	{
		if(alive)
		{
			if(!hasMagnet)
			{
				hasMagnet = true;
				
				sa.loop = false;
				sa.animationName = "magnetReveal";
				currentAction = Action.TRANSITION;
				
				float time = sa.skeletonDataAsset.GetSkeletonData(true).FindAnimation("magnetReveal").duration;
				
				StartCoroutine(holdMagnet(time));
			}
			else
				magnetExtend ++;
		}
	}
	
	//sequence of actions to take when falling
	private IEnumerator fall(float time)
	{
		yield return new WaitForSeconds(time); //at least give the falling animation time to start moving down at some velocity
		sa.loop = true;
		sa.animationName ="fallMiddle";
	}
	
	//proceeds with the boost action if unable to be extended
	private IEnumerator continueBoost(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(alive)
		{
			if(boostExtend==0)
			{
				sa.loop = false;
				currentAction = Action.TRANSITION;
				sa.animationName = "fastRocketEnd";
				
				float time2 = sa.skeletonDataAsset.GetSkeletonData(true).FindAnimation("fastRocketEnd").duration;
				
				StartCoroutine(endBoost(time2));
			}
			else
			{
				boostExtend--;
				StartCoroutine(continueBoost(boostDuration));
			}
		}
	}
	
	//returns the player to regular speed once the boost has ended
	private IEnumerator endBoost(float time)
	{
		yield return new WaitForSeconds(time);
		
		ServiceLocator.getFXManager().playFX((int)FXIndexes.MAG_BOOST_SOUND);
		yield return new WaitForSeconds(1.0f);
		
		speed = regularSpeed;
		sa.loop = true;
		
		if(sr.bossActive())
			ServiceLocator.getMusicManager().playBGMusic((int)BGMusicIndexes.LEVEL_REGULAR_BOSS);
		else
			ServiceLocator.getMusicManager().playBGMusic((int)BGMusicIndexes.LEVEL_REGULAR);
		
		if(hasMagnet)
		{
			currentAction = Action.MAGNET;
			sa.animationName = "magnetUse";
		}
		else
		{
			currentAction = Action.STANDARD;
			sa.animationName = "standardFlight";
		}
		
		boostsLeft = maxBoosts;
	}
	
	//proceeds with the reveal magnet action
	private IEnumerator holdMagnet(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(alive)
		{
			sa.loop = true;
			currentAction = Action.MAGNET;
			
			switch(pitch)
			{
			case PitchAngle.LEVEL:
				sa.animationName = "magnetUse";
				break;
			case PitchAngle.ASCEND:
				sa.animationName = "magnetUseAsend";
				break;
			case PitchAngle.DESCEND:
				sa.animationName = "magnetUseDesend";
				break;
			default:
				sa.animationName = "magnetUse";
				break;
			}
			
			StartCoroutine(continueMagnet(magnetDuration));
		}
	}
	
	//proceeds with the magnet action after the reveal time if it hasn't been extended
	private IEnumerator continueMagnet(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(alive)
		{
			if(magnetExtend==0)
			{
				currentAction = Action.TRANSITION;
				sa.loop = false;
				sa.animationName = "magnetRetract";
				
				float time2 = sa.skeletonDataAsset.GetSkeletonData(true).FindAnimation("magnetRetract").duration;
				
				StartCoroutine(endMagnet(time2));
			}
			else
			{
				magnetExtend--;
				StartCoroutine(continueMagnet(magnetDuration));
			}
		}
	}
	
	//wind down the magnet action after it is complete normally
	private IEnumerator endMagnet(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(alive)
		{
			currentAction = Action.STANDARD;
			sa.loop = true;
			
			switch(pitch)
			{
			case PitchAngle.LEVEL:
				sa.animationName = "standardFlight";
				break;
			case PitchAngle.ASCEND:
				sa.animationName = "asend";
				break;
			case PitchAngle.DESCEND:
				sa.animationName = "desend";
				break;
			default:
				sa.animationName = "standardFlight";
				break;
			}
			
			hasMagnet = false;
		}
	}
	
	//extend the boost action by a maximum limit specified in this class
	public void extendBoost()
	{
		if(boostsLeft > 0)
		{
			boostsLeft--;
			boostExtend++;
		}
	}
	
	//change the animation to match the right animation with the pitch and action state
	private void changeAnimPitch()
	{
		switch(currentAction)
		{
		case Action.STANDARD:
			switch(pitch)
			{
			case PitchAngle.LEVEL:
				sa.animationName = "standardFlight";
				break;
			case PitchAngle.ASCEND:
				sa.animationName = "asend";
				break;
			case PitchAngle.DESCEND:
				sa.animationName = "desend";
				break;
			default:
				sa.animationName = "standardFlight";
				break;
			}
			break;
		case Action.BOOST:
			switch(pitch)
			{
			case PitchAngle.LEVEL:
				sa.animationName = "fastRocketFlight";
				break;
			case PitchAngle.ASCEND:
				sa.animationName = "fastRocketAsend";
				break;
			case PitchAngle.DESCEND:
				sa.animationName = "fastRocketDesend";
				break;
			default:
				sa.animationName = "fastRocketFlight";
				break;
			}
			break;
		case Action.MAGNET:
			switch(pitch)
			{
			case PitchAngle.LEVEL:
				sa.animationName = "magnetUse";
				break;
			case PitchAngle.ASCEND:
				sa.animationName = "magnetAsend";
				break;
			case PitchAngle.DESCEND:
				sa.animationName = "magnetDesend";
				break;
			default:
				sa.animationName = "magnetUse";
				break;
			}
			break;
		case Action.FALL:
			break;
		case Action.TRANSITION:
			break;
		default:
			switch(pitch)
			{
			case PitchAngle.LEVEL:
				sa.animationName = "standardFlight";
				break;
			case PitchAngle.ASCEND:
				sa.animationName = "asend";
				break;
			case PitchAngle.DESCEND:
				sa.animationName = "desend";
				break;
			default:
				sa.animationName = "standardFlight";
				break;
			}
			
			break;
		}
	}
	
	//wind down the shield if the player could not ressurrect in the time specified
	private IEnumerator loseShield(float time)
	{
		yield return new WaitForSeconds(time);

		hasShield = false;
	}
	
	//restore the player to its original state when played starts, allows the player to be reused and restarted instead of newly instantiated
	public void respawn()
	{
		alive = true;
		
		boostsLeft = 3;
		pitch = PitchAngle.LEVEL;
		currentAction = Action.STANDARD;
		sa.animationName = "standardFlight";
		
		newTap = true;
		speed = regularSpeed;
		
		hasMagnet = false;
		hasShield = true;
		
		BoxCollider2D[] bColliders = sa.gameObject.GetComponents<BoxCollider2D>();
		
		foreach(BoxCollider2D bCollider in bColliders)
		{
			bCollider.sharedMaterial.friction = 0.0f;
			bCollider.enabled = false;
			bCollider.enabled = true;
		}
	}
}
