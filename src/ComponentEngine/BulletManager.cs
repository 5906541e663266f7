using System.Collections.Generic;

namespace ComponentEngine
{
	/// <summary>
	/// Keeps the attacks whose emitters are running, as (unit, attack id) pairs.
	/// </summary>
	public class BulletManager
	{
		private static BulletManager instance = new BulletManager();
		public List<KeyValuePair<DomeUnitCore, int>> running = new List<KeyValuePair<DomeUnitCore, int>>();

		public static BulletManager Instance
		{
			get { return instance; }
		}

		public void PlaySkill(DomeUnitCore unit, int attack_id)
		{
			running.Add(new KeyValuePair<DomeUnitCore, int>(unit, attack_id));
		}

		public void InterruptEmiter(DomeUnitCore unit, int attack_id)
		{
			running.Remove(new KeyValuePair<DomeUnitCore, int>(unit, attack_id));
		}
	}
}
