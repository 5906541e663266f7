/*
 * Fields of a per-frame attack message; AttackData inherits them unchanged for queued attacks.
 */
using UnityEngine;

namespace ComponentEngine
{
	public class FrameAttackSync
	{
		public int iAttackNumber;
		public int iSkillId;
		public byte iSkillType;
		public Vector3 goalPos;
		public int iActionBaseId;
		public Skill skillData;
		public bool hadTargetPos;
		public float fSpeed;
	}
}
