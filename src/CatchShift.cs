/*
 * Shift variant with no fields of its own; Clone duplicates only base-class state.
 */
using System;

[Serializable]
[Name("牵引",0)]
public sealed class CatchShift: BaseShift {
	public CatchShift() {

	}

	public CatchShift(CatchShift source):base(source) {

	}

	public override BaseShift Clone() {
		return new CatchShift(this);
	}
}
