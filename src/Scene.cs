/// <summary>
/// A scene record from the table: its id, name and iNeedFight.
/// </summary>
public class Scene
{
	public int iSceneId;
	public string strName;
	public int iNeedFight;
}
