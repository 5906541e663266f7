/*
 * Flags that record how the unit's last move ended.
 */
namespace ComponentEngine
{
	public class AIComponent : DomeComponent
	{
		public bool hadFinishMove;
		public bool isMoveReached;

		public void FinishMove(bool reached)
		{
			hadFinishMove = true;
			isMoveReached = reached;
		}

		/// <summary>
		/// Lets if (ai) test for a non-null reference.
		/// </summary>
		public static implicit operator bool(AIComponent exists)
		{
			return !ReferenceEquals(exists, null);
		}
	}
}
