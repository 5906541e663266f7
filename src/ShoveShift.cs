/*
 * Shift variant with no fields of its own that creates a ShoveShiftImplement. Both overloads
 * forward the attacker, and the second also forwards the target position.
 */
using System;
using UnityEngine;
using ComponentEngine;

[Serializable]
[Name("平推",0)]
public sealed class ShoveShift: BaseShift {

	public ShoveShift() {

	}

	public ShoveShift(ShoveShift source):base(source) {

	}

	public override BaseShift Clone() {
		return new ShoveShift(this);
	}

	public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker) {
		return new ShoveShiftImplement(this, unit, attacker);
	}
	public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker, Vector3 target_pos) {
		return new ShoveShiftImplement(this, unit, attacker, target_pos);
	}
}
