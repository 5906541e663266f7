namespace ComponentEngine
{
	/// <summary>
	/// A queued attack: the same fields as its frame sync.
	/// </summary>
	public class AttackData : FrameAttackSync
	{
	}
}
