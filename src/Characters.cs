/// <summary>
/// Two values, numbered in declaration order: TIPPER is 0 and PIPPA is 1.
/// </summary>
public enum Characters
{
	TIPPER,
	PIPPA
}
