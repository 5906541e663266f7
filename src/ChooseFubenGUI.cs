public static class ChooseFubenGUI
{
	public static int iMainScene = 1;
	public static bool IsFinishDxLBFuben = false;

	/// <summary>
	/// The scene's needed fight value from the scene table, 0 when unknown.
	/// </summary>
	public static int GetSceneNeedFight(int id)
	{
		Scene scene = SceneManager.GetScene(id);
		return scene != null ? scene.iNeedFight : 0;
	}
}
