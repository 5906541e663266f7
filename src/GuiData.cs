/// <summary>
/// A window's id, visibility, focus flag and screen rectangle.
/// </summary>
public class GuiData
{
	public int id;
	public bool isShow;
	public bool isFocus;
	public float x;
	public float y;
	public float width;
	public float height;
}
