/// <summary>
/// Holds one static Player instance, created when the class loads.
/// </summary>
public static class PlayerManager
{
	public static Player player = new Player();
}
