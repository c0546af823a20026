/*
 * Player profile built from the parsed save document. Item counts come from items, totals from
 * records.general, and one LevelRecord per level from records.levels. The six level records are
 * plain fields, and getLevel picks one by Levels value or by index. LithiumUserDataManager builds
 * this object at load and writes its fields back in saveUser.
 */
using UnityEngine;
using SimpleJSON;
using MibeNix;

public class LithiumUser : User {
	
	/* ITEMS */
	public int tipperz;		// in game currency
	public int hallPasses;
	public int headStart;	
	public int boost;
	public int shield;
	public int magnet;	
	public int tokens;		// stat for unlocks, etc.
	
	/* LEVEL RECORDS */
	public float totalDistance;
	public int totalTipperz;
	public int timesDied;
	public int totalTokens;
	public int fortunesTold;
	public LevelRecord hallWay;
	public LevelRecord classRoom;
	public LevelRecord gym;
	public LevelRecord scienceLab;
	public LevelRecord library;
	public LevelRecord playground;

	/// <summary>
	/// node must be the document root, and the key names here must match those saveUser writes.
	/// </summary>
	public LithiumUser(JSONNode node)
	{
		// node should be everything
		Debug.Log("Check: " + node.ToString());
		
		/*systematically pull data */  
		tipperz = node["items"]["tipperz"].AsInt;
		hallPasses = node["items"]["hallPasses"].AsInt;
		headStart = node["items"]["headStart"].AsInt;
		boost = node["items"]["boost"].AsInt;
		shield = node["items"]["shield"].AsInt;
		magnet = node["items"]["magnet"].AsInt;
		tokens = node["items"]["tokens"].AsInt;
		
		totalDistance = node["records"]["general"]["totalDistance"].AsFloat;
		totalTipperz = node["records"]["general"]["totalTipperz"].AsInt;
		totalTokens = node["records"]["general"]["totalTokens"].AsInt;
		timesDied = node["records"]["general"]["timesDied"].AsInt;
		fortunesTold = node["records"]["general"]["fortunesTold"].AsInt;
		
		// Each level object becomes its own LevelRecord, and these six keys are the same ones
		// saveUser loops over.
		hallWay			= new LevelRecord(node["records"]["levels"]["hallWay"].AsObject);
		classRoom 		= new LevelRecord(node["records"]["levels"]["classRoom"].AsObject);
		gym 			= new LevelRecord(node["records"]["levels"]["gym"].AsObject);
		scienceLab 		= new LevelRecord(node["records"]["levels"]["scienceLab"].AsObject);
		library 		= new LevelRecord(node["records"]["levels"]["library"].AsObject);
		playground 		= new LevelRecord(node["records"]["levels"]["playground"].AsObject);
	}
	
	/// <summary>
	/// Copies only the seven item counts, so in the copy the general totals stay zero and the six
	/// LevelRecord fields stay null.
	/// </summary>
	public LithiumUser(LithiumUser orig)
	{
		// assigns individual values
		tipperz = orig.tipperz;
		hallPasses = orig.hallPasses;
		headStart = orig.headStart;
		boost = orig.boost;
		shield = orig.shield;
		magnet = orig.magnet;
		tokens = orig.tokens;
	}
	
	/// <summary>
	/// Returns the user's own record object, not a copy, so changes made through it are what
	/// saveUser later writes. Any Levels value not listed falls back to hallWay.
	/// </summary>
	public LevelRecord getLevel(Levels level)
	{
		
		
		LevelRecord answer = hallWay;	//initialize to something

		// proceed to grab the appropriate level
		switch(level)
		{
		case Levels.HALL:
			answer = hallWay;
			break;
		case Levels.CLASS:
			answer = classRoom;
			break;
		case Levels.GYM:
			answer = gym;
			break;
		case Levels.LAB:
			answer = scienceLab;
			break;
		case Levels.LIBRARY:
			answer = library;
			break;
		case Levels.PLAYGROUND:
			answer = playground;
			break;
		default:
			answer = hallWay;
			break;		
		}
		return answer;
	}
	
	/// <summary>
	/// Index order 0 to 5 matches the loop in saveUser, and an out-of-range index such as 7 or -1
	/// returns hallWay.
	/// </summary>
	public LevelRecord getLevel(int level)
	{
		LevelRecord answer = hallWay;	//initialize to something

		// proceed to grab the appropriate level
		switch(level)
		{
		case 0:
			answer = hallWay;
			break;
		case 1:
			answer = classRoom;
			break;
		case 2:
			answer = gym;
			break;
		case 3:
			answer = scienceLab;
			break;
		case 4:
			answer = library;
			break;
		case 5:
			answer = playground;
			break;
		default:
			answer = hallWay;
			break;		
		}
		return answer;
	}
}
