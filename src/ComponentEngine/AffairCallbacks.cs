using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// When the affair been started
	/// </summary>
	public delegate void AffairStartedCallback (AffairBase affair, uint now, uint begin, uint end);
	/// <summary>
	/// When the affair been interrupted
	/// </summary>
	public delegate void AffairFinishedCallback (AffairBase affair, uint now, uint begin, uint end, bool delayed);
	
	/// <summary>
	/// Raised when the affair is squeezed out by another. Same arguments as AffairFinishedCallback.
	/// </summary>
	public delegate void AffairSqueezedCallback(AffairBase affair, uint now, uint begin, uint end, bool delayed);
}
