using System.Collections.Generic;

namespace ComponentEngine
{
	/// <summary>
	/// Keeps the attacks whose skill visuals are running, as (unit, attack id) pairs.
	/// </summary>
	public class VisualManager
	{
		private static VisualManager instance = new VisualManager();
		public List<KeyValuePair<DomeUnitCore, int>> running = new List<KeyValuePair<DomeUnitCore, int>>();

		public static VisualManager Instance
		{
			get { return instance; }
		}

		public void PlaySkill(DomeUnitCore unit, int attack_id)
		{
			running.Add(new KeyValuePair<DomeUnitCore, int>(unit, attack_id));
		}

		public void InterruptSkillVisual(DomeUnitCore unit, int attack_id)
		{
			running.Remove(new KeyValuePair<DomeUnitCore, int>(unit, attack_id));
		}
	}
}
