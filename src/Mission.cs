/// <summary>
/// An empty class that holds no members and no state.
/// </summary>
public class Mission
{
}
