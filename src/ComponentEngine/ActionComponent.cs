/*
 * Tracks a unit's action state: PlaySkill marks it busy and PlayIdle frees it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ComponentEngine
{
	public class ActionComponent
	{
		public Stack<Vector4> shift_stacked_positions = new Stack<Vector4>();
		public ActorStatus actorStatus = ActorStatus.Free;
		public float fIdleSpeed = 1f;

		public void PlaySkill(CombatAction action)
		{
			actorStatus = ActorStatus.PlayAction;
			// Both managers get the same (unit, attack id) pair, and their interrupt methods
			// remove that pair again.
			BulletManager.Instance.PlaySkill(action.actor, action.attack_id);
			VisualManager.Instance.PlaySkill(action.actor, action.attack_id);
		}

		public void PlayIdle(bool force, float speed)
		{
			actorStatus = ActorStatus.Free;
			fIdleSpeed = speed;
		}
	}
}
