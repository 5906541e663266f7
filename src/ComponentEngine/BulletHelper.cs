using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// bullet fly
	/// </summary>
	public delegate void EmitBulletDelegate(BulletHelper bullet_helper);
	
	/// <summary>
	/// bullet hit
	/// </summary>
	public delegate void BulletHitDelegate(BulletHelper bullet_helper, DomeUnitCore actor);
}

namespace ComponentEngine
{
	public class BulletHelper
	{
	}
}
