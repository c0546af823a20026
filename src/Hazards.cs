/// <summary>
/// A single value, STANDARD, which is 0.
/// </summary>
public enum Hazards
{
	STANDARD
}
