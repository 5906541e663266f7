public class InputManager
{
	/// <summary>
	/// Whether input is on.
	/// </summary>
	public bool GetState()
	{
		return true;
	}
}
