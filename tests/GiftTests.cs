/*
 * Tests of the gift store windows and popups, each on a game restarted over tables the test
 * writes. WriteStores saves the store, scene and optional popup tables, restarts and runs eight
 * frames. Tests then click fixed screen points through Frames and check the recorded draws, the
 * store state, the open windows and the saved prefs. A click reaches only the first frame of a
 * Frames call, so an empty frame often follows to draw the new state.
 */
using UnityEngine;
using Xunit;

public class GiftTests : GameTest
{
	/// <summary>
	/// These are the screen points of the buy and close buttons. Tab(i) is the i-th tab, with tabs
	/// 70 apart from y = 175, so Tab(2) is (300, 315).
	/// </summary>
	static readonly Vector2 buyButton = new Vector2(900, 555);
	static readonly Vector2 closeButton = new Vector2(1060, 100);

	static Vector2 Tab(int index)
	{
		return new Vector2(300, 175 + 70 * index);
	}

	// 11 real money, 12 a claim, 13 a claim capped at one buy, 14 and 15 "go get it" in the offer
	// window and in a gift window, 21 to 23 limited-time offers capped at one buy, the last at ¥68.
	void WriteStores(string popups = null)
	{
		TableFile stores = new TableFile(8);
		stores.Int(11).Str("Gem pack", "big_gem", "tab_gem").Byte(0).Int(6, -1).Byte(1).Str("4,1");
		stores.Int(12).Str("Free potion", "big_potion", "tab_potion").Byte(1).Int(0, -1).Byte(1).Str("3,2");
		stores.Int(13).Str("Once sword", "big_sword", "tab_sword").Byte(2).Int(0, 1).Byte(1).Str("5,1");
		stores.Int(14).Str("Offer link", "big_link", "tab_link").Byte(GUIDef.GUI_LimitGiftGUI).Int(0, -1).Byte(0).Str("");
		stores.Int(15).Str("Gift link", "big_glink", "tab_glink").Byte(GUIDef.GUI_GiftGUI).Int(0, -1).Byte(0).Str("");
		stores.Int(21).Str("Offer A", "big_a", "tab_a").Byte(3).Int(0, 1).Byte(2).Str("2,100");
		stores.Int(22).Str("Offer B", "big_b", "tab_b").Byte(3).Int(0, 1).Byte(2).Str("2,200");
		stores.Int(23).Str("Offer C", "big_c", "tab_c").Byte(0).Int(68, 1).Byte(2).Str("4,1");
		stores.Save("ti_shangcheng.dat");
		new TableFile(2).Int(1).Str("Main").Int(100).Int(2).Str("Cave").Int(100).Save("ti_scene.dat");
		if (popups != null)
			new TableFile(1).Int(1).Str("1,1", popups, "-1").Byte(0).Short(2).Save("ti_libao_tankuang.dat");
		Restart();
		Frames(8);
	}

	static int Buttons()
	{
		return GUI.draws.FindAll(draw => draw.kind == "button").Count;
	}

	[Fact]
	public void ClaimInListModeRemovesTheSoldOutTabAndRestacks()
	{
		// In list mode, Tab(2) picks store 13. Its one allowed buy sells it out, so its tab goes
		// and the two left restack 70 apart, at y = 60 and 130. Store 12 has no cap, so buying it
		// keeps both tabs.
		WriteStores();
		Control.guiManager.OpenGUI(new GiftGUI("test", -1, false, SceneManager.GetScene(2)));
		Frames(1, Tab(2));
		Frames(1, buyButton);
		Frames(1);
		Assert.Equal(1, StoreManager.GetStoreById(13).iHadBuyTime);
		Assert.Equal(new[] { 11, 12 }, StoreManager.timeLimitGift.ConvertAll(gift => gift.iStoreId));
		Assert.Equal(140f, StoreManager.timeLimitGift[0].rect.y + 80);
		Assert.Equal(210f, StoreManager.timeLimitGift[1].rect.y + 80);
		Assert.NotNull(GUI.draws.Find(draw => draw.text == "Icon/big_gem"));
		Assert.Equal(4, Buttons());

		Frames(1, Tab(1));
		Frames(1, buyButton);
		Assert.Equal(1, StoreManager.GetStoreById(12).iHadBuyTime);
		Assert.Equal(2, StoreManager.timeLimitGift.Count);

		Frames(1, closeButton);
		Assert.Empty(Control.guiManager.openGUIs);
		Assert.Equal(2, SceneManager.sceneCore.iBaseId);
	}

	[Fact]
	public void MoneyBuyIsRefusedUnpaidAndTakenPaidAndTryUseCloses()
	{
		WriteStores();
		Control.guiManager.OpenGUI(new GiftGUI("test", 11));
		// Unpaid, the money buy is refused and the window stays. Paid, it is bought and the window
		// closes, and the stub statistics record "Gem pack" with Buy set to the window's first
		// argument.
		Frames(1, buyButton);
		Assert.Equal(0, StoreManager.GetStoreById(11).iHadBuyTime);
		Assert.Single(Control.guiManager.openGUIs);

		DeviceInterface.isPaidForTest = true;
		Frames(1, buyButton);
		Assert.Equal(1, StoreManager.GetStoreById(11).iHadBuyTime);
		Assert.Empty(Control.guiManager.openGUIs);
		Assert.Contains("Gem pack Buy=test", Statistics.calls);

		// In try-use mode, a buy marks isHadTryUse and closes the window, so the next pass draws
		// no button.
		Control.guiManager.OpenGUI(new GiftGUI("test", 12, true));
		Frames(1, buyButton);
		Assert.True(StoreManager.GetStoreById(12).isHadTryUse);
		Assert.Empty(Control.guiManager.openGUIs);
		Frames(1);
		Assert.Equal(0, Buttons());
	}

	[Fact]
	public void OfferWindowOnTopMovesToTheNextOfferWithItsPriceThenCloses()
	{
		WriteStores();
		// Store 14 opens the offer window on top. Each buy moves it to the next offer, 21, 22,
		// then 23 at ¥68, and the paid buy of the last one closes it and clears the current offer.
		Control.guiManager.OpenGUI(new GiftGUI("test", 14));
		Frames(1, buyButton);
		Assert.IsType<LimitGiftGUI>(Control.guiManager.openGUIs[1]);
		Frames(1);
		Assert.NotNull(GUI.draws.Find(draw => draw.text == "Icon/big_a"));

		Frames(1, buyButton);
		Frames(1);
		Assert.NotNull(GUI.draws.Find(draw => draw.text == "Icon/big_b"));
		Assert.Equal(1, StoreManager.GetStoreById(21).iHadBuyTime);
		Frames(1, buyButton);
		Frames(1);
		Assert.NotNull(GUI.draws.Find(draw => draw.text == "¥68"));

		DeviceInterface.isPaidForTest = true;
		Frames(1, buyButton);
		Assert.IsType<GiftGUI>(Assert.Single(Control.guiManager.openGUIs));
		Assert.Null(StoreManager.CurrTimeLimitBuyStore);
	}

	[Fact]
	public void GoToOpensASecondGiftWindowWhoseCloseShutsItself()
	{
		WriteStores();
		// Store 15 opens a second gift window. Its close button shuts only that window, leaving
		// store 15's own window drawn.
		Control.guiManager.OpenGUI(new GiftGUI("test", 15));
		Frames(1, buyButton);
		Assert.Equal(2, Control.guiManager.openGUIs.Count);
		Frames(1, closeButton);
		Frames(1);
		Assert.Single(Control.guiManager.openGUIs);
		Assert.NotNull(GUI.draws.Find(draw => draw.text == "Icon/big_glink"));
	}

	[Fact]
	public void PopupOpensOnEnteringTheSceneAndItsCountIsKeptForTheDay()
	{
		// The popup state is saved on quit and counts the day's showings, "1,1" then "1,2". After
		// the second showing none opens, until an earlier quit date starts a new day.
		WriteStores("1,1,-1");
		Assert.IsType<GiftGUI>(Assert.Single(Control.guiManager.openGUIs));
		Frames(1, closeButton);
		control.OnApplicationQuit();
		Assert.Equal("1,1", PlayerPrefs.GetString(RecordId.GIFT_TIP_STATE));

		Restart();
		Frames(8);
		Assert.Single(Control.guiManager.openGUIs);
		control.OnApplicationQuit();
		Assert.Equal("1,2", PlayerPrefs.GetString(RecordId.GIFT_TIP_STATE));

		Restart();
		Frames(8);
		Assert.Empty(Control.guiManager.openGUIs);

		PlayerPrefs.SetString(RecordId.QUIT_DATE, "2000-01-01");
		Restart();
		Frames(8);
		Assert.Single(Control.guiManager.openGUIs);
	}

	[Fact]
	public void PopupRulesGuideLevelAndNeededFight()
	{
		// Level 5 passes and 11 fails, and only scene "1" triggers. An equipment score of 101
		// refuses the popup while 100 allows it, and a running guide blocks it until closing UI 99
		// ends the guide.
		WriteStores("1,5,10");
		Assert.Empty(Control.guiManager.openGUIs);
		Assert.Null(MyGiftTipManager.CheckTriggerGift(GiftTip.ETrigger.EEnterScene, "1"));
		PlayerManager.player.iLevel = 5;
		Assert.NotNull(MyGiftTipManager.CheckTriggerGift(GiftTip.ETrigger.EEnterScene, "1"));
		Assert.Null(MyGiftTipManager.CheckTriggerGift(GiftTip.ETrigger.EEnterScene, "2"));

		PlayerManager.player.EuqipTotalScore = 101;
		Assert.False(MyGiftTipManager.TriggerGift("test", GiftTip.ETrigger.EEnterScene, "1"));
		PlayerManager.player.EuqipTotalScore = 100;

		MyGuide guide = new MyGuide();
		guide.ComputeSteps("2,0,0,99,wait", "guide");
		guide.iMaxTime = -1;
		Assert.True(Control.myGuideManager.DoGuide(guide));
		Assert.False(MyGiftTipManager.TriggerGift("test", GiftTip.ETrigger.EEnterScene, "1"));
		Control.myGuideManager.CheckUiClose(99);
		Assert.False(Control.myGuideManager.IsGuiding);
		Assert.NotNull(MyGiftTipManager.CheckTriggerGift(GiftTip.ETrigger.EEnterScene, "1"));

		Assert.True(MyGiftTipManager.TriggerGift("test", GiftTip.ETrigger.EEnterScene, "1"));
		PlayerManager.player.iLevel = 11;
		Assert.Null(MyGiftTipManager.CheckTriggerGift(GiftTip.ETrigger.EEnterScene, "1"));
	}
}
