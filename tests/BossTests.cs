/*
 * Plays each of the first three levels with the boss due at distance 20. It checks that the boss
 * arrives, makes its attack, grows bored and leaves about five seconds later, while the player
 * lives on and the run keeps going.
 */
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	// Hall: the monitor takes off; classroom: the teacher throws a paper plane; gym: the coach a dodgeball.
	[Theory]
	[InlineData(0, "HallMonitorFlyAnim")]
	[InlineData(1, "PaperPlane(Clone)")]
	[InlineData(2, "Dodgeball(Clone)")]
	public void BossComesAttacksAndGivesUp(int index, string attack)
	{
		// Unlocked first, so tapping the level loads it instead of opening the store.
		user.getLevel(index).unlocked = true;
		SingleRunData sr = ToLevel(index, () => Find<LevelGenerator>("World").bossPeriod = 20);
		TapButton("Tap to fly!");
		Assert.True(RunUntil(() => GameObject.Find("BossInstance") != null, 10));
		Assert.True(RunUntil(() => log.ToString().Contains("HALL_MONITOR"), 1));
		if (index == 0)
			Assert.True(RunUntil(() => log.ToString().Contains("Monitor taking off") && GameObject.Find(attack).renderer.enabled, 8));
		else
			Assert.True(RunUntil(() => GameObject.Find(attack) != null, 8));
		Assert.True(RunUntil(() => log.ToString().Contains("bored boss"), 8));
		Assert.Equal(20f, sr.getDistance());
		Host.Run(4.9f);
		Assert.NotNull(GameObject.Find("BossInstance"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("BossInstance"));
		Assert.True(Find<PlayerCharacter>("Player").alive);
		Assert.Equal(LevelStates.RUNNING, sr.getCurrentState());
	}
}
