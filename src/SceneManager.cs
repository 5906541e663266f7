using System;
using System.Collections.Generic;
using ComponentEngine;

/// <summary>
/// The scene table (ti_scene.dat), the current scene, its monsters and its drops.
/// </summary>
public class SceneManager
{
	public static DomeSceneCore sceneCore;
	private static Dictionary<int, Scene> allScene = new Dictionary<int, Scene>();

	public Dictionary<int, byte> monsters = new Dictionary<int, byte>();
	public List<Props> drops = new List<Props>();

	public static void LoadAllSceneFromDat()
	{
		allScene.Clear();
		FileIO io = new FileIO("ti_scene.dat", true);
		if (io.CheckFile())
		{
			try
			{
				Int32 count = io.GetShort();
				for (int i = 0; i < count; i++)
				{
					Scene scene = new Scene();
					scene.iSceneId = io.GetInt();
					scene.strName = io.GetString();
					scene.iNeedFight = io.GetInt();
					allScene[scene.iSceneId] = scene;
				}
			}
			catch (Exception e)
			{
				Debuger.Log(e.ToString());
			}
		}
		io.Close();
	}

	public static Scene GetScene(int id)
	{
		Scene scene;
		return allScene.TryGetValue(id, out scene) ? scene : null;
	}

	/// <summary>
	/// The scene becomes current and its monsters load; then the popups and the guides for
	/// entering it fire.
	/// </summary>
	public void LoginScene(Scene scene)
	{
		sceneCore = new DomeSceneCore(0, scene.iSceneId);
		monsters.Clear();
		drops.Clear();
		float fBornMonsterDuration = 0;
		Control.monsterManager.LoadSceneMonsterFromDat(scene.iSceneId, 0, 1, ref fBornMonsterDuration);
		string strSceneId = scene.iSceneId.ToString();
		MyGiftTipManager.TriggerGift(GUIDef.GetGuiNameById(GUIDef.GUI_MainGUI), GiftTip.ETrigger.EEnterScene, strSceneId);
		Control.myGuideManager.TriggerGuide(MyGuide.ETrigger.EEnterScene, strSceneId);
	}

	public void RegisterMonster(int realId, byte type, int n)
	{
		monsters[realId] = type;
	}

	public void AddDrop(Props props)
	{
		drops.Add(props);
	}
}
