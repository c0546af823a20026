/// <summary>
/// The kind each sequence prefab in Scenes.cs is given through MakeSequence.
/// </summary>
public enum SequenceType
{
	DRONELAND,
	TIPPERFLOOD,
	OTHER
}
