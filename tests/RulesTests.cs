/*
 * Game rules are checked in a running level: how sections are placed after the boss, and which
 * state changes a run accepts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	// Drones weigh 0: the weighted pick never places them, yet the bounty after the boss places
	// them first, then the flood.
	[Fact]
	public void WeightZeroIsNeverPickedAndTheBountyPlacesDronesThenTheFlood()
	{
		Random.seed = 1;
		// The setup runs before the level plays. It sets the weight of the second entry in the
		// world's sequence list to zero.
		ToLevel(0, () => ((GameObject)Find<LevelGenerator>("World").sequenceList[1]).GetComponent<Sequence>().weight = 0);
		TapButton("Tap to fly!");
		Assert.True(RunUntil(() => GameObject.Find("Drones(Clone)") != null, 60));
		Assert.Contains("bored boss", log.ToString());
		// A short run lets the sections after the boss be placed before they are collected.
		Host.Run(0.1f);
		float x = GameObject.Find("Player").transform.position.x;
		// Each prefab name is mapped to its "(Clone)" instance. Only clones ahead of the player
		// are kept, sorted by x, so the first two are the next sections the player meets.
		SequenceType[] ahead = Find<LevelGenerator>("World").sequenceList
			.Select(p => GameObject.Find(p.name + "(Clone)"))
			.Where(g => g != null && g.transform.position.x > x)
			.OrderBy(g => g.transform.position.x)
			.Select(g => g.GetComponent<Sequence>().type).ToArray();
		Assert.Equal(new[] { SequenceType.DRONELAND, SequenceType.TIPPERFLOOD }, ahead.Take(2));
	}

	/// <summary>
	/// Every press must leave both the run state and Time.timeScale as they were before the first
	/// press, so one accepted press fails the test.
	/// </summary>
	static void Ignores(SingleRunData sr, params System.Action[] presses)
	{
		LevelStates state = sr.getCurrentState();
		float timeScale = Time.timeScale;
		foreach (System.Action press in presses)
		{
			press();
			Assert.Equal(state, sr.getCurrentState());
			Assert.Equal(timeScale, Time.timeScale);
		}
	}

	[Fact]
	public void RunStateIgnoresPressesInOtherStates()
	{
		SingleRunData sr = ToLevel();
		// Allowed path checked below: RUNNING, then PAUSED, then back to running, then
		// FORTUNE_TELLER, RESULTS and NEXT.
		Ignores(sr, sr.pausePress, sr.Died, sr.FinishedFortunes, sr.nextChoice);
		TapButton("Tap to fly!");
		Ignores(sr, sr.finishTutorial, sr.FinishedFortunes, sr.nextChoice);
		sr.pausePress();
		Assert.Equal(LevelStates.PAUSED, sr.getCurrentState());
		Ignores(sr, sr.Died, sr.finishTutorial, sr.FinishedFortunes, sr.nextChoice);
		// A second pause press resumes the run, so Died is received while the run is RUNNING.
		sr.pausePress();
		sr.Died();
		Assert.Equal(LevelStates.FORTUNE_TELLER, sr.getCurrentState());
		Ignores(sr, sr.pausePress, sr.Died, sr.finishTutorial, sr.nextChoice);
		sr.FinishedFortunes();
		Assert.Equal(LevelStates.RESULTS, sr.getCurrentState());
		Ignores(sr, sr.pausePress, sr.Died, sr.FinishedFortunes, sr.finishTutorial);
		sr.nextChoice();
		Assert.Equal(LevelStates.NEXT, sr.getCurrentState());
	}
}
