using UnityEngine;

/// <summary>
/// A dropped prop's model to load and place.
/// </summary>
public class DropAssetEvent
{
	public string strModel;
	public Props props;
	public Vector3 pos;

	public DropAssetEvent(string model, Props props, Vector3 pos)
	{
		strModel = model;
		this.props = props;
		this.pos = pos;
	}
}
