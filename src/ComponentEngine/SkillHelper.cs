/*
 * Declares a skill playing callback and the skill state it receives, including a link to the
 * current action.
 */
using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// play skill cast
	/// </summary>
	public delegate void PlaySkillDelegate (SkillHelper skill_helper);
}

namespace ComponentEngine
{
	public class SkillHelper
	{
		public int attack_id;
		public int skill_id;
		public Vector3 target_pos;
		public ActionHelper current_action_pointer;
		public int skill_level;
	}
}
