/*
 * Shift variant with no fields of its own that clones itself and creates a
 * ReplayPositionShiftImplement. Both overloads pass this shift and the unit, and the second also
 * passes the target position.
 */
using System;
using UnityEngine;
using ComponentEngine;

[Serializable]
[Name("回归标记",0)]
public sealed class ReplayPositionShift: BaseShift {

	public ReplayPositionShift() {

	}

	public ReplayPositionShift(ReplayPositionShift source):base(source) {

	}

	public override BaseShift Clone() {
		return new ReplayPositionShift(this);
	}
	
	/// <summary>
	/// The attacker argument is not forwarded in either overload.
	/// </summary>
	public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker) {
		return new ReplayPositionShiftImplement(this, unit);
	}
	public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker, Vector3 target_pos) {
		return new ReplayPositionShiftImplement(this, unit,target_pos);
	}
}
