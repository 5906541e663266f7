using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// play skill cast
	/// </summary>
	public delegate void PlaySkillDelegate (SkillHelper skill_helper);
}
