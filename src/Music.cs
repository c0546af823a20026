// In the order of MusicManager.tracks.
public enum Music
{
	TITLE,
	MENU,
	HALLWAY,
	GYM,
	CLASS,
	SPEED_BOOST,
	HALL_MONITOR,
	COACH,
	TEACHER,
	RESULTS
}
