using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// When the action started to play
	/// </summary>
	public delegate void ActionStartedCallback (ActionBase action, uint now, uint begin, uint end);

	/// <summary>
	/// When the action been interrupted
	/// </summary>
	public delegate void ActionFinishedCallback (ActionBase action, uint now, uint begin, uint end, bool delayed);
	/// <summary>
	/// Raised when the action is squeezed out by another. Same arguments as ActionFinishedCallback,
	/// so one handler shape can serve both.
	/// </summary>
	public delegate void ActionSqueezedCallback (ActionBase action, uint now, uint begin, uint end, bool delayed);
}
