/*
 * Shift variant holding one editable Vector3 distance, which the copy constructor copies by value
 * so Clone returns a separate instance.
 */
using System;

[Serializable]
[Name("瞬移",0)]
public  sealed class TelesportShift: BaseShift {
	
	[Name("瞬移位置",1)]
	public UnityEngine.Vector3 distance =UnityEngine.Vector3.zero;

	public TelesportShift() {
		
	}
	
	public TelesportShift(TelesportShift source):base(source) {
		distance=source.distance;
	}
	
	public override BaseShift Clone() {
		return new TelesportShift(this);
	}
	
}
