/// <summary>
/// Three values, LEVEL, ASCEND and DESCEND, numbered 0 to 2.
/// </summary>
public enum PitchAngle
{
	LEVEL,
	ASCEND,
	DESCEND
}
