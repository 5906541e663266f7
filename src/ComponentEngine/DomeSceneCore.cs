using System.Collections.Generic;

namespace ComponentEngine
{
	/// <summary>
	/// The running scene: its frame number, its moves and the conditions reported for its star
	/// checks. The newest scene is Instance.
	/// </summary>
	public class DomeSceneCore : DomeComponentManager
	{
		public static DomeSceneCore Instance;

		public int iRefId;
		public int iBaseId;
		public int LocalPlayerId;
		public uint iFrameno;
		public MoveManager moveManager = new MoveManager();
		public List<KeyValuePair<EConditionType, double[]>> conditions = new List<KeyValuePair<EConditionType, double[]>>();

		public DomeSceneCore(int refid, int baseid)
		{
			iRefId = refid;
			iBaseId = baseid;
			Instance = this;
		}

		public void CheckCondition(EConditionType type, double[] args = null)
		{
			conditions.Add(new KeyValuePair<EConditionType, double[]>(type, args));
		}

		public void Update(float delta)
		{
			iFrameno++;
			moveManager.Update(delta);
		}
	}
}
