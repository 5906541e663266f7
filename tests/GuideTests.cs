/*
 * Drives the guide manager through binary tables written before each restart. A guide row's steps,
 * trigger and counter settings decide when the guide starts, where the player may touch and
 * whether it may run again. Outcomes are read through IsGuiding, the pause counter, the draws
 * recorded by GUI and the guide state saved on quit. The eight frames after each restart let
 * loading finish before any assert runs.
 */
using ComponentEngine;
using UnityEngine;
using Xunit;

public class GuideTests : GameTest
{
	/// <summary>
	/// Guide 7 gets the given steps string, trigger, counter flag and maximum run count; the shop
	/// and gift-popup rows supply what the shown windows draw, such as the tab_gem icon checked
	/// below.
	/// </summary>
	void WriteTables(string steps, string trigger, byte counterFlag, short max)
	{
		new TableFile(1).Int(11).Str("Gem pack", "big_gem", "tab_gem").Byte(0).Int(6, -1).Byte(1).Str("4,1").Save("ti_shangcheng.dat");
		new TableFile(1).Int(1).Str("1,1", "", "-1").Byte(0).Short(-1).Save("ti_libao_tankuang.dat");
		new TableFile(1).Int(7).Str(steps, trigger, "").Byte(counterFlag).Short(max).Save("ti_yindao.dat");
		Restart();
		Frames(8);
	}

	static bool Masked()
	{
		// A step on screen draws this mask texture, so its presence tells whether a step is
		// showing.
		return GUI.draws.Exists(draw => draw.text == "UI/GuideGUI/mask");
	}

	[Fact]
	public void GuideOnSceneEntryRunsItsStepsPausingTheGameAndKeepsItsCount()
	{
		WriteTables("1,0,0,1040,80,50,50,close it|2,0,0,81,wait", "1,1", 0, 2);
		Assert.True(Control.myGuideManager.IsGuiding);
		Assert.Equal(1, Control.Pause);
		uint iFrameno = SceneManager.sceneCore.iFrameno;
		// The click at (300, 245) falls outside the step rectangle 1040,80,50,50, so the step
		// stays, and the scene frame counter must not move while paused.
		Frames(1, new Vector2(300, 245));
		Assert.True(Masked());
		Assert.Contains(GUI.draws, draw => draw.text == "close it");
		Assert.Contains(GUI.draws, draw => draw.text == "Icon/tab_gem");
		Assert.Equal(iFrameno, SceneManager.sceneCore.iFrameno);

		// (1060, 100) lies inside x 1040..1090 and y 80..130; after this one click the guide is
		// over, every GUI is closed and the pause is released.
		Frames(1, new Vector2(1060, 100));
		Assert.False(Control.myGuideManager.IsGuiding);
		Assert.Empty(Control.guiManager.openGUIs);
		Assert.Equal(0, Control.Pause);
		Frames(1);
		Assert.False(Masked());
		// Unpaused, one frame advances the scene frame counter by exactly one.
		Assert.Equal(iFrameno + 1, SceneManager.sceneCore.iFrameno);
		control.OnApplicationQuit();
		// The saved state pairs guide id 7 with a run count of 1.
		Assert.Equal("7,1", PlayerPrefs.GetString(RecordId.GUIDE_STATE));

		Restart();
		Frames(8);
		Assert.True(Control.myGuideManager.IsGuiding);
		// The maximum of 2 lets the guide start again, but closing the gift window by hand leaves
		// the saved count at 1.
		Control.guiManager.CloseGUI(GUIDef.GUI_GiftGUI);
		control.OnApplicationQuit();
		Assert.Equal("7,1", PlayerPrefs.GetString(RecordId.GUIDE_STATE));
	}

	[Fact]
	public void GuideRulesSceneStartDelayTouchAreaCallbackAndNewDay()
	{
		// Counter flag 1 and a maximum of 1; trigger scene -1 does not start the guide during the
		// restart frames, only through the explicit trigger below.
		WriteTables("1,1,0,100,100,50,50,here", "1,-1", 1, 1);
		Assert.False(Control.myGuideManager.IsGuiding);

		SceneManager.sceneCore = new DomeSceneCore(0, 2);
		bool isFinished = false;
		Assert.True(Control.myGuideManager.TriggerGuide(MyGuide.ETrigger.EEnterScene, "2", () => isFinished = true));
		Frames(1);
		Assert.False(Masked());
		// The step's second field, 1 here against 0 in the first test, goes with the mask
		// appearing only after further frames; until then no UI touch passes.
		Assert.False(Control.myGuideManager.CanTriggerUiEvent());
		Frames(10);
		Assert.True(Masked());
		Event.current.mousePosition = new Vector2(90, 90);
		// (90, 90) is outside the 100,100,50,50 area and is refused; (110, 110) is inside, so the
		// call both lets the touch through and ends the only step, firing the finish callback.
		Assert.False(Control.myGuideManager.CanTriggerUiEvent());
		Event.current.mousePosition = new Vector2(110, 110);
		Assert.True(Control.myGuideManager.CanTriggerUiEvent());
		Assert.True(isFinished);
		Assert.False(Control.myGuideManager.IsGuiding);
		// With the run count at its maximum of 1 the trigger is refused, and it still is after a
		// restart.
		Assert.False(Control.myGuideManager.TriggerGuide(MyGuide.ETrigger.EEnterScene, "2"));
		control.OnApplicationQuit();

		Restart();
		Frames(8);
		SceneManager.sceneCore = new DomeSceneCore(0, 2);
		Assert.False(Control.myGuideManager.TriggerGuide(MyGuide.ETrigger.EEnterScene, "2"));

		// An old quit date makes the next start a new day, and the count resets so the guide may
		// trigger again.
		PlayerPrefs.SetString(RecordId.QUIT_DATE, "2000-01-01");
		Restart();
		Frames(8);
		SceneManager.sceneCore = new DomeSceneCore(0, 2);
		Assert.True(Control.myGuideManager.TriggerGuide(MyGuide.ETrigger.EEnterScene, "2"));
	}

	[Fact]
	public void FinishCallbackFiresForAGuideThatEndsAtOnceAndMayStartTheNext()
	{
		// Guide 7 has no steps, so it ends inside TriggerGuide and its callback starts guide 8
		// before TriggerGuide returns; hence IsGuiding is already true.
		new TableFile(2).Int(7).Str("", "1,5", "").Byte(0).Short(-1).Int(8).Str("1,0,0,100,100,50,50,here", "1,6", "").Byte(0).Short(-1).Save("ti_yindao.dat");
		Restart();
		Frames(8);
		bool isNextFinished = false;
		Assert.True(Control.myGuideManager.TriggerGuide(MyGuide.ETrigger.EEnterScene, "5",
			() => Control.myGuideManager.TriggerGuide(MyGuide.ETrigger.EEnterScene, "6", () => isNextFinished = true)));
		Assert.True(Control.myGuideManager.IsGuiding);
		Event.current.mousePosition = new Vector2(110, 110);
		Assert.True(Control.myGuideManager.CanTriggerUiEvent());
		Assert.False(Control.myGuideManager.IsGuiding);
		Assert.True(isNextFinished);
	}
}
