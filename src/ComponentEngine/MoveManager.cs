using System.Collections.Generic;

namespace ComponentEngine
{
	/// <summary>
	/// Steps the units that have a move to make, and finishes each move's action when its unit
	/// arrives.
	/// </summary>
	public class MoveManager
	{
		private Dictionary<int, KeyValuePair<DomeUnitCore, ActionBase>> moves = new Dictionary<int, KeyValuePair<DomeUnitCore, ActionBase>>();

		public void AddUnit(DomeUnitCore unit, ActionBase action)
		{
			moves[unit.iRealId] = new KeyValuePair<DomeUnitCore, ActionBase>(unit, action);
		}

		public void RemoveUnit(int realId)
		{
			moves.Remove(realId);
		}

		public void Update(float delta)
		{
			foreach (KeyValuePair<DomeUnitCore, ActionBase> move in new List<KeyValuePair<DomeUnitCore, ActionBase>>(moves.Values))
			{
				if (move.Key.Position.StepMove(delta))
				{
					RemoveUnit(move.Key.iRealId);
					move.Key.FinishAction(move.Value);
				}
			}
		}
	}
}
