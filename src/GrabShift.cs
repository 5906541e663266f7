/*
 * Shift variant with no fields of its own that clones itself and creates a GrabShiftImplement as
 * its runtime behaviour.
 */
using System;
using UnityEngine;
using ComponentEngine;

[Serializable]
[Name("拉取",0)]
public sealed class GrabShift: BaseShift {

	public GrabShift() {

	}

	public GrabShift(GrabShift source):base(source) {

	}

	public override BaseShift Clone() {
		return new GrabShift(this);
	}

	public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker) {
		return new GrabShiftImplement(this, unit, attacker);
	}
	/// <summary>
	/// This overload passes the target position to the implementation in place of the attacker.
	/// </summary>
	public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker, Vector3 target_pos) {
		return new GrabShiftImplement(this, unit, target_pos);
	}
}
