/*
 * Shift variant with one editable distance value that the copy constructor and Clone carry into
 * duplicates.
 */
using System;

[Serializable]
[Name("击退",0)]
public  sealed class BeatShift: BaseShift {

	[Name("击退距离",1)]
	public float distance =1.0f;

	public BeatShift() {

	}

	public BeatShift(BeatShift source):base(source) {
		distance=source.distance;
	}

	public override BaseShift Clone() {
		return new BeatShift(this);
	}

}
