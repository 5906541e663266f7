using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// The unit's place and facing, and the move toward a goal that its move actions hand it.
	/// </summary>
	public class PositionComponent
	{
		private DomeUnitCore unit;
		public Vector3 goalPos;
		public float fSpeed;

		public PositionComponent(DomeUnitCore unit)
		{
			this.unit = unit;
		}

		public Vector3 CurrPosition
		{
			get { return unit.Transform.position; }
			set { unit.Transform.position = value; }
		}

		public Vector3 Forward
		{
			get { return unit.Transform.forward; }
			set { unit.Transform.forward = value; }
		}

		public void HandleMove(MoveAction action)
		{
			goalPos = action.goalPos;
			fSpeed = action.fSpeed;
		}

		public void HandleMove(TravelAction action)
		{
			goalPos = action.goalPos;
			fSpeed = action.fSpeed;
			if (action.needToFace)
				Forward = action.faceDir;
		}

		/// <summary>
		/// Moves toward the goal at the move's speed; true once the unit stands on it.
		/// </summary>
		public bool StepMove(float delta)
		{
			Vector3 offset = goalPos - CurrPosition;
			float fStep = fSpeed * delta;
			if (offset.magnitude <= fStep)
			{
				unit.Controller.Move(offset);
				return true;
			}
			unit.Controller.Move(offset.normalized * fStep);
			return false;
		}

		public bool FinishMoveToGoal(bool force)
		{
			if (force)
				CurrPosition = goalPos;
			return CurrPosition == goalPos;
		}

		public void InterruptTravelMove()
		{
			goalPos = CurrPosition;
		}
	}
}
