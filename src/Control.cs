/*
 * Starts and runs the game. Start creates the managers as static fields, reads the saved quit date
 * and sets the loading status. Each Update then runs one loading step while loading, and always
 * ticks windows, tips and guides, plus the scene core when not paused. OnGUI draws the click box,
 * windows, tips and guide in that order, and quitting saves the guide and gift-tip state with
 * today's date.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's entry, run by the engine: it loads the tables one a frame behind the loading
/// screen's mini-game, then enters the main scene.
/// </summary>
public class Control : MonoBehaviour
{
	public const int STATUS_LOADING_DATA = 1;
	public const int STATUS_INSTALL = 2;
	public const int STATUS_PLAYING = 3;

	/// <summary>
	/// These are static so any class reaches the managers through Control; they stay null until
	/// Start runs.
	/// </summary>
	public static GUIManager guiManager;
	public static InputManager inputManager;
	public static AudioManager audioManager;
	public static MyGuideManager myGuideManager;
	public static SceneManager sceneManager;
	public static SkillManager skillManager;
	public static AssetManager assetManager;
	public static FightGUI fightGUI;
	public static MonsterManager monsterManager;

	public static bool isHadBeginGame = false;
	public static bool isHadRecord = false;
	public static int gameStatus = 0;
	/// <summary>
	/// Any nonzero Pause stops only the scene core's update; windows and guides keep running.
	/// </summary>
	public static int Pause = 0;

	private bool sameDay;
	private int iLoadStep;

	public void Start()
	{
		guiManager = new GUIManager();
		inputManager = new InputManager();
		audioManager = new AudioManager();
		myGuideManager = new MyGuideManager();
		sceneManager = new SceneManager();
		skillManager = new SkillManager();
		assetManager = new AssetManager();
		fightGUI = new FightGUI();
		monsterManager = new MonsterManager();

		string strQuitDate = PlayerPrefs.GetString(RecordId.QUIT_DATE);
		// PlayerPrefs gives an empty string for a missing key, so an empty date means nothing was
		// ever saved.
		isHadRecord = strQuitDate != string.Empty;
		// Dates are compared as yyyy-MM-dd text, so sameDay is true only when the last quit was
		// today; the guide and gift-tip loaders receive it.
		sameDay = strQuitDate == DateTime.Today.ToString("yyyy-MM-dd");

		isHadBeginGame = true;
		gameStatus = STATUS_LOADING_DATA;
		iLoadStep = 0;
	}

	public void Update()
	{
		if (gameStatus == STATUS_LOADING_DATA)
		{
			LoadData();
		}
		guiManager.Action();
		GetPropsTipsGUI.Instance.Action();
		myGuideManager.Update();
		if (Pause == 0 && SceneManager.sceneCore != null)
		{
			SceneManager.sceneCore.Update(Time.deltaTime);
		}
	}

	/// <summary>
	/// One table a frame, then the click box tally, then the main scene.
	/// </summary>
	private void LoadData()
	{
		// The post-increment runs the current step and moves to the next for the following frame:
		// frame 1 loads props (0), and frame 8 reaches default.
		switch (iLoadStep++)
		{
		case 0: Props.LoadAllPropsFromDat(); break;
		case 1: StoreManager.LoadAllStoreFromDat(); break;
		case 2: RewardManager.LoadAllRewardFromDat(); break;
		case 3: SceneManager.LoadAllSceneFromDat(); break;
		case 4: monsterManager.LoadAllMonsterFromDat(); break;
		case 5: myGuideManager.LoadGuideDataFromDat(sameDay); break;
		case 6: MyGiftTipManager.LoadGiftTipDataFromDat(sameDay); break;
		default:
			List<Props> award = new List<Props>();
			ClickBoxGUI.Instance.GetClickBoxAward(ref award);
			// Only the first award's stack decides whether the tip shows.
			if (award[0].iCurrStack > 0)
			{
				GetPropsTipsGUI.Instance.SetShowProps(award);
			}
			ClickBoxGUI.Instance.FreeData();
			// The status leaves loading here, so the default case runs just once.
			gameStatus = STATUS_PLAYING;
			Scene mainScene = SceneManager.GetScene(ChooseFubenGUI.iMainScene);
			// A scene id missing from the table is still entered, as a bare Scene that carries
			// only its id.
			if (mainScene == null)
			{
				mainScene = new Scene();
				mainScene.iSceneId = ChooseFubenGUI.iMainScene;
			}
			sceneManager.LoginScene(mainScene);
			break;
		}
	}

	public void OnGUI()
	{
		ClickBoxGUI.Instance.Draw();
		guiManager.Draw();
		GetPropsTipsGUI.Instance.Draw();
		myGuideManager.Draw();
	}

	public void OnApplicationQuit()
	{
		MyGuideManager.SaveGuideState();
		MyGiftTipManager.SaveGiftTipState();
		PlayerPrefs.SetString(RecordId.QUIT_DATE, DateTime.Today.ToString("yyyy-MM-dd"));
	}
}
