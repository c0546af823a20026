// Ordered as LithiumUser.getLevel(int) and the saveUser loop.
public enum Levels
{
	HALL,
	CLASS,
	GYM,
	LAB,
	LIBRARY,
	PLAYGROUND
}
