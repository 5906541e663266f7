namespace ComponentEngine
{
	/// <summary>
	/// Marker for the scene and unit event hooks.
	/// </summary>
	public interface DomeInterface
	{
	}
}
