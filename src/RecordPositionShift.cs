/*
 * Shift variant holding a Vector3 distance, which is copied by value into clones. Both factory
 * overloads create a RecordPositionShiftImplement from this shift and the affected unit, and the
 * second overload also passes the target position.
 */
using System;
using UnityEngine;
using ComponentEngine;

[Serializable]
[Name("标记瞬移",0)]
public sealed class RecordPositionShift: BaseShift {

	[Name("最大距离",1)]
	public Vector3 distance =Vector3.zero;

	public RecordPositionShift() {

	}

	public RecordPositionShift(RecordPositionShift source):base(source) {
		distance=source.distance;
	}

	public override BaseShift Clone() {
		return new RecordPositionShift(this);
	}
	
	
	/// <summary>
	/// The attacker argument is not passed on; the implementation receives only this shift and the
	/// unit.
	/// </summary>
	public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker) {
		return new RecordPositionShiftImplement(this, unit);
	}
	public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker, Vector3 target_pos) {
		return new RecordPositionShiftImplement(this, unit,target_pos);
	}
}
