/*
 * Holds the state of one run and is what other scripts call to report pickups, pauses, death,
 * prizes and respawn. Awake caches the game manager, player, level generator and camera by object
 * name. Start then moves the player's stocked items into the run, takes each from the store
 * inventory, and saves the user once if anything was used. currentState runs TUTORIAL, then
 * RUNNING with PAUSED toggled in between, then FORTUNE_TELLER on death, then RESULTS and NEXT, and
 * it sets Time.timeScale for the tutorial and for pause.
 */
using UnityEngine;
public class SingleRunData : MonoBehaviour {
	
	/// <summary>
	/// Tipperz for this run only; tipperz prizes add here too, and finishWithLevelData adds the
	/// total to the saved user.
	/// </summary>
	private int tipperzCollected;
	/// <summary>
	/// Starts with every token the user had stocked, rises with token pickups and falls in
	/// spendToken.
	/// </summary>
	private int tokens;
	private LevelStates currentState;
	/// <summary>
	/// True while a boost is held but not yet used; set by a stocked boost in Start or by a pickup
	/// at regular speed, and cleared by useBoost.
	/// </summary>
	public bool hasBoost;
	public bool bossExists;
	private float regularSpeed;
	private PlayerCharacter pc;
	private LevelGenerator levelGen;
	private GameManager gm;
	public Camera myCam;

	/// <summary>
	/// Awake runs before any Start, so these references are ready when Start spends items; if a
	/// named object is missing, Find returns null and GetComponent throws.
	/// </summary>
	void Awake()
	{
		gm = GameObject.Find("EngineObject").GetComponent<GameManager>();
		pc = GameObject.Find("Player").GetComponent<PlayerCharacter>();
		levelGen = GameObject.Find("World").GetComponent<LevelGenerator>();
		myCam = GameObject.Find("Main Camera").camera;
	}
	
	// Use this for initialization
	void Start () {

		bool usedItem=false;
		
		// set up fixed variables
		regularSpeed = 50;
		
		
		// set up single run variables to defaults
		tipperzCollected = 0;
		tokens = 0;
		hasBoost = false;
		bossExists = false;
		
		
		// set up player
		if (gm.freshLevel) { // current scene was started directly (NOT through the menu)
			// A fresh level freezes time and waits in TUTORIAL until finishTutorial sets the scale
			// back to 1.
			Time.timeScale = 0;
			currentState = LevelStates.TUTORIAL;
		}
		else{ // level was already in progress when level object generated
			currentState = LevelStates.RUNNING;
		}
		
		
		// set up player items
		LithiumUser user = (LithiumUser)ServiceLocator.getUserData().getUser();
		// Tokens move all at once: the whole count goes into this run, the saved count drops to
		// zero and the full store balance is taken, while every item below is taken one at a time.
		if(user.tokens>0){ // token
			tokens = user.tokens;
			user.tokens = 0;
			
			// take item
			Soomla.StoreInventory.TakeItem("item_92", Soomla.Example.SoomlaLocalStoreInfo.GoodsBalances["item_92"]);
			
			usedItem = true;
		}
		if(user.boost>0){ // boost
			hasBoost = true;
			user.boost--;
			
			// take item
			Soomla.StoreInventory.TakeItem("trampoline", 1);
			
			usedItem = true;
		}
		if(user.shield>0){ // shield
			pc.activateShield();
			user.shield--;
			
			// take item
			Soomla.StoreInventory.TakeItem("item_107", 1);
			
			usedItem = true;
		}
		if(user.magnet>0){ // magnet
			pc.activateMagnet();
			user.magnet--;
			
			// take item
			Soomla.StoreInventory.TakeItem("item_102", 1);
			
			usedItem = true;
		}
		if(user.headStart>0){ // head start
			pc.boost();
			user.headStart--;
			
			// take item
			Soomla.StoreInventory.TakeItem("item_97", 1);
			
			usedItem = true;
		}
		
		// update user file if they've used something
		if(usedItem){
			ServiceLocator.getUserData().saveUser(user);
		}
	}
	
	// check if player is alive
	public bool playerAlive(){
		if(pc.alive && GameObject.Find("Player").GetComponent<PlayerCharacter>().currentAction != Action.FALL){
			return true;
		}
		else{
			return false;
		}
		
	}
	
	// get player position as Vector3
	public Vector3 playerPos(){
		return pc.gameObject.transform.position;
	}
	
	// check if magnet is activated
	public bool magnetOn(){
		return pc.hasMagnet;
	}

	// get current tipperz collected (set from other places)	
	public int getTipperz(){
		return tipperzCollected;
	}
	
	// increase tipperz collected
	public void incTipperz(){
		tipperzCollected++;
	}
	public void incTipperz(int amount){
		tipperzCollected += amount;
	}
	
	public int getTokens(){
		return tokens;
	}
	
	private void incTokens(){
		tokens++;
	}
	
	public void spendToken(){
		tokens--;
	}
	
	// get the shield right away
	public void getShield(){
		pc.activateShield();
	}
	
	// get a boost
	public void getBoost(){
		// With regularSpeed 50, a pickup while pc.speed is 75 extends the running boost at once;
		// at exactly 50 it is banked in hasBoost.
		if(pc.speed!=regularSpeed){ // if already boosted then jump pc to next boost level
			pc.extendBoost();
		}
		else{ // otherwise put this boost item into inventory
			hasBoost = true;
		}
	}
	
	// use a boost
	public void useBoost(){
		hasBoost = false;
		pc.boost();
	}
	
	// get magnet right away
	public void getMagnet(){
		pc.activateMagnet();
	}
	
	// increment a type of item
	public void incItem(CollectibleItems itemType){
		switch (itemType) {
		case CollectibleItems.TIPPERZ:
			incTipperz();
			break;
		case CollectibleItems.SHIELD:
			getShield();
			break;
		case CollectibleItems.BOOST:
			getBoost();
			break;
		case CollectibleItems.MAGNET:
			getMagnet ();
			break;
		case CollectibleItems.TOKEN:
			incTokens();
			break;
		default:
			break;
		}
	}
	
	// increment a type of item
	public void incItem(CollectibleItems itemType, int amount){
		switch (itemType) {
		case CollectibleItems.TIPPERZ:
			incTipperz(amount);
			break;
		case CollectibleItems.SHIELD:
			getShield();
			break;
		case CollectibleItems.BOOST:
			getBoost();
			break;
		case CollectibleItems.MAGNET:
			getMagnet ();
			break;
		case CollectibleItems.TOKEN:
			for(int i=0; i<amount; i++){
				incTokens();
			}
			break;
		default:
			break;
		}
	}
	
	// get current distance as a number
	public float getDistance(){
		// Parses the formatted string back, so the fraction is dropped: a distance of 123.7 gives
		// 123.
		return float.Parse(getDistanceString());
	}
	
	// format distance
	public string getDistanceString(){
		// The "D" format has no group separators, so the string parses back as a plain integer.
		return ((int)(pc.getDistance())).ToString("D");
	}
	
	// get current level state
	public LevelStates getCurrentState(){
		return currentState;
	}
	
	// accept pause being pressed and switch to the other state
	public void pausePress(){
		// Only RUNNING and PAUSED swap, and presses in other states are ignored; timeScale 0 also
		// halts physics and scaled-time waits.
		if(currentState == LevelStates.RUNNING){
			currentState = LevelStates.PAUSED;
			Time.timeScale = 0;
		}
		else if(currentState == LevelStates.PAUSED){
			currentState = LevelStates.RUNNING;
			Time.timeScale = 1;
		}
	}
	
	//accept being notified that player died
	public void Died(){
		// Only a death while RUNNING starts the fortune teller and lowers the music, so a repeated
		// notice does nothing.
		if(currentState == LevelStates.RUNNING){
			ServiceLocator.getMusicManager().setVolume(0.3f);
			currentState = LevelStates.FORTUNE_TELLER;
		}
	}
	
	// accept being notified that fortunes explanation is done
	public void FinishedFortunes(){
		if(currentState == LevelStates.FORTUNE_TELLER){
			currentState = LevelStates.RESULTS;
		}
		ServiceLocator.getMusicManager().playBGMusic((int)Music.RESULTS);
	}
	
	// accept being notified that the tutorial is finished
	public void finishTutorial(){
		if(currentState == LevelStates.TUTORIAL){
			Time.timeScale = 1;
			currentState = LevelStates.RUNNING;
		}
	}
	
	// accept being notified that user passed results screen AND feed relevant level data back to user data
	public void finishWithLevelData(){
		// convert all level specific data to user data
		LithiumUser user = (LithiumUser)ServiceLocator.getUserData().getUser();
		user.tipperz += tipperzCollected;
		Soomla.StoreInventory.GiveItem(Soomla.Example.TipperzStore.TIPPERZ_CURRENCY_ITEM_ID, tipperzCollected);
		
		// feed the level's records and the general totals, then save
		float distance = getDistance();
		LevelRecord record = user.getLevel(gm.SelectedLevel);
		record.distance = Mathf.Max(record.distance, distance);
		record.tipperz = System.Math.Max(record.tipperz, tipperzCollected);
		record.tokens = System.Math.Max(record.tokens, tokens);
		record.totalDistance += distance;
		record.totalTipperz += tipperzCollected;
		record.totalTokens += tokens;
		record.deaths++;
		user.totalDistance += distance;
		user.totalTipperz += tipperzCollected;
		user.totalTokens += tokens;
		user.timesDied++;
		ServiceLocator.getUserData().saveUser(user);
		
		// destroy game object
		Destroy(gameObject);
	}
	
	
	// accept being notified that user hit the next button on finish screen
	public void nextChoice(){
		if(currentState == LevelStates.RESULTS){
			currentState = LevelStates.NEXT;
		}
	}

	// called to pick and give you a prize
	public Prize getPrize(){
		Prize prize = Prize.RESTART;
		// The draw gives an int from 0 to 19, each with a 1 in 20 chance: 0–5 gives TIPPERZ1
		// (30%), 6–9 TIPPERZ10 (20%), 10 TIPPERZ100 (5%), 11–15 HEADSTART (25%) and 16–19 RESTART
		// (20%).
		int option = UnityEngine.Random.Range(0,20);
		if(option<6){
			prize = Prize.TIPPERZ1;
		}
		else if(option<10){
			prize = Prize.TIPPERZ10;
		}
		else if(option<11){
			prize = Prize.TIPPERZ100;
		}
		else if(option<16){
			prize = Prize.HEADSTART;
		}
		else{
			prize = Prize.RESTART;
		}
		
		LithiumUser user = (LithiumUser)ServiceLocator.getUserData().getUser();
		// Tipperz prizes only raise the run counter; the other two go to the user and the store
		// inventory and are saved at once.
		switch (prize) {
			
			case Prize.TIPPERZ1:
				incTipperz();
				break;
			case Prize.TIPPERZ10:
				incTipperz(10);
				break;
			case Prize.TIPPERZ100:
				incTipperz(100);
				break;		
			case Prize.HEADSTART:
				user.headStart++;  
				Soomla.StoreInventory.GiveItem("item_97",1);
				ServiceLocator.getUserData().saveUser(user);
				break;
			case Prize.RESTART:
				user.hallPasses++;
				Soomla.StoreInventory.GiveItem("item_82",1);
				ServiceLocator.getUserData().saveUser(user);
				break;
		default:
			break;
		}	
		return prize;
	}

	// respawn the player and reset the game
	public void respawn(){
		// actually use a hall pass
		LithiumUser user = (LithiumUser)ServiceLocator.getUserData().getUser();
		user.hallPasses--;
		Soomla.StoreInventory.TakeItem("item_82", 1);
		
		// send stuff back to the game
		pc.respawn();
		// Sets RUNNING from whatever state it was in and restores the music volume that Died
		// lowered.
		currentState = LevelStates.RUNNING;
		ServiceLocator.getFXManager().playFX(11);
		ServiceLocator.getMusicManager().setVolume(1);
	}
	
	// return if boss exists
	public bool bossActive(){
		return levelGen.bossExists;
	}
	
}
