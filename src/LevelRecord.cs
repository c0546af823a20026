/*
 * Holds one level's unlock flag, best single-run results and running totals, read from that
 * level's object in the save JSON.
 */
using UnityEngine;
using SimpleJSON;

public class LevelRecord
{
	public bool unlocked;				// if the level has been opened

	public float distance;				// max distance achieved in single run
	public int tipperz;					// most tipperz collected in single run
	public int tokens;					// most tokens collected in single run
	public float totalDistance;			// total amount traveled in level
	public int totalTipperz;			// total amount collected in level
	public int totalTokens;				// total amount collected in level
	public int bossConquests;			// number of times level is completed
	public int deaths;					// total times died

	/// <summary>
	/// Each field reads the key of the same name, and saveUser writes those same keys, so a renamed
	/// key must change in both places.
	/// </summary>
	public LevelRecord(JSONClass level)
	{
		unlocked = level["unlocked"].AsBool;
		distance = level["distance"].AsFloat;
		tipperz = level["tipperz"].AsInt;
		tokens = level["tokens"].AsInt;
		totalDistance = level["totalDistance"].AsFloat;
		totalTipperz = level["totalTipperz"].AsInt;
		totalTokens = level["totalTokens"].AsInt;
		bossConquests = level["bossConquests"].AsInt;
		deaths = level["deaths"].AsInt;
	}
}
