/// <summary>
/// A window told when the player's props change.
/// </summary>
public interface IPropModify
{
	void PropModifyEvent();
}
