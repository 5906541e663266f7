using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// be hit action
	/// </summary>
	public delegate void PlayHitDelegate (HitHelper hit_helper);
}

namespace ComponentEngine
{
	public class HitHelper
	{
	}
}
