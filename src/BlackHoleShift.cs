/*
 * Shift variant holding one editable speed value, which the copy constructor copies so Clone
 * returns a separate instance.
 */
using System;
using ComponentEngine;

[Serializable]
[Name("黑洞",0)]
public sealed class BlackHoleShift: BaseShift {
	
	[Name("吸入速度",1)]
	public float speed=1.0f;
	
	public BlackHoleShift() {
		
	}
	
	public BlackHoleShift(BlackHoleShift source):base(source) {
		speed=source.speed;
	}
	
	public override BaseShift Clone() {
		return new BlackHoleShift(this);
	}
}
