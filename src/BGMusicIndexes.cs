// Music values passed to playBGMusic.
public enum BGMusicIndexes
{
	LEVEL_REGULAR = Music.HALLWAY,
	POWERUP_CHILL = Music.SPEED_BOOST,
	LEVEL_REGULAR_BOSS = Music.HALL_MONITOR
}
