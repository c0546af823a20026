/*
 * Loads and saves the player profile as savedata.json under the app's persistent data path. The
 * constructor reads that file, or the template TextAsset when no file exists. It parses the text
 * into node, swaps in the template if the version does not match, and builds the LithiumUser. node
 * is kept for the object's lifetime. saveUser copies the user's fields into it and writes the
 * whole tree back, so keys it never sets, such as version, stay unchanged.
 */
using UnityEngine;
using System.IO;
using SimpleJSON;
using MibeNix;

public class LithiumUserDataManager : IUserDataManager {
	private LithiumUser m_oUser;
	public TextAsset savePrototype;
	private string saveFileName;
	private string saveJsonText;
	private JSONNode node;


	public LithiumUserDataManager()
	{
		// Requires a scene object named EngineObject that carries AssetPasser before this manager
		// is constructed.
		savePrototype = GameObject.Find("EngineObject").GetComponent<AssetPasser>().savePrototype;
		saveFileName = Application.persistentDataPath + "/savedata.json";
		try
		{
			if (File.Exists(saveFileName))
			{
				Debug.Log ("found");
				saveJsonText = File.ReadAllText(saveFileName);
			}
			else
			{
				Debug.Log ("not found");
				saveJsonText = savePrototype.text;
			}
			node = JSON.Parse(saveJsonText);
			Debug.Log ("Read test: " + saveJsonText);
		}
		catch(IOException i)
		{
			Debug.Log ("Problem reading save file: " + i);
		}
		// replace the save file if it comes from an outdated version
		if(node["version"].AsFloat != 0.2f)
		{
			Debug.Log ("save file from old version found. replacing...");
			saveJsonText = savePrototype.text;
			node = JSON.Parse(saveJsonText);
			Debug.Log ("new version: " + saveJsonText);
		}
		m_oUser = new LithiumUser(node);
	}
	
	public override User getUser()
	{
		return m_oUser;
	}
	
	public override void saveUser(User oUser)
	{
		// Any User that is not a LithiumUser makes this cast throw.
		LithiumUser user = (LithiumUser)oUser;
		Debug.Log ("Saving...");
		// save items
		node["items"]["tipperz"].AsInt = user.tipperz;
		node["items"]["hallPasses"].AsInt = user.hallPasses;
		node["items"]["headStart"].AsInt = user.headStart;
		node["items"]["boost"].AsInt = user.boost;
		node["items"]["shield"].AsInt = user.shield;
		node["items"]["magnet"].AsInt = user.magnet;
		node["items"]["tokens"].AsInt = user.tokens;
		
		// save general stats
		node["records"]["general"]["totalDistance"].AsFloat = user.totalDistance;
		node["records"]["general"]["totalTipperz"].AsInt = user.totalTipperz;
		node["records"]["general"]["timesDied"].AsInt = user.timesDied;
		node["records"]["general"]["totalTokens"].AsInt = user.totalTokens;
		node["records"]["general"]["fortunesTold"].AsInt = user.fortunesTold;
		
		// save levels
		string level = "hallWay";
		LevelRecord record = user.hallWay;
		// i runs from 0 to 5 in the same order as LithiumUser.getLevel(int), pairing each JSON key
		// with its record.
		for(int i=0; i<6; i++)
		{
			// determine which record to record in
			switch(i)
			{
			case 0:
				level = "hallWay";
				record = user.hallWay;
				break;
			case 1:
				level = "classRoom";
				record = user.classRoom;
				break;
			case 2:
				level = "gym";
				record = user.gym;
				break;
			case 3:
				level = "scienceLab";
				record = user.scienceLab;
				break;
			case 4:
				level = "library";
				record = user.library;
				break;
			case 5:
				level = "playground";
				record = user.playground;
				break;
			default:
				level = "hallWay";
				record = user.hallWay;
				break;
			}
		
		
			node["records"]["levels"][level]["unlocked"].AsBool = record.unlocked;
			node["records"]["levels"][level]["distance"].AsFloat = record.distance;
			node["records"]["levels"][level]["tipperz"].AsInt = record.tipperz;
			node["records"]["levels"][level]["tokens"].AsInt = record.tokens;
			node["records"]["levels"][level]["totalDistance"].AsFloat = record.totalDistance;
			node["records"]["levels"][level]["totalTipperz"].AsInt = record.totalTipperz;
			node["records"]["levels"][level]["totalTokens"].AsInt = record.totalTokens;
			node["records"]["levels"][level]["bossConquests"].AsInt = record.bossConquests;
			node["records"]["levels"][level]["deaths"].AsInt = record.deaths;
			
		}		
		// Overwrites the whole file with the serialized tree.
		File.WriteAllText(saveFileName, node.ToString());
		Debug.Log ("saved.");
	}
}
