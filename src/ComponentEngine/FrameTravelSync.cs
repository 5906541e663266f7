/*
 * A per-frame travel message; animation speed defaults to 1 and actionFlag to 0x01.
 */
using UnityEngine;

namespace ComponentEngine
{
	public class FrameTravelSync
	{
		public Vector3 goalPos;
		public float fSpeed;
		public float fAnimationSpeed = 1.0f;
		public byte actionFlag = 0x01;
		public bool needToFace;
		public Vector3 faceDir;
		public bool isLocalPlayer;
		public bool isAiControl;
	}
}
