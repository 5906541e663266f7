/*
 * A per-frame move message: move type, goal, direction and speed.
 */
using UnityEngine;

namespace ComponentEngine
{
	public class FrameMoveSync
	{
		public EMoveType iType;
		public Vector3 goalPos;
		public Vector3 dir;
		public float fSpeed;
	}
}
