/*
 * Shows a gift offer window in one of two modes, fixed by the constructor. With a storeId it shows
 * that one StoreData; with -1 it shows StoreManager.timeLimitGift as clickable tabs plus the
 * selected tab's offer. Init must run before Open or Draw, since it builds gdata and guiRes,
 * resets the store data and loads icons; Close frees them and fires closeEvent. While the window
 * is focused, Action pulses the flag and button scales each frame. MainWindow draws an action
 * button chosen by isTryUse and ConsumeType, and clicks pass through GUIEvent. DoBuy reports back
 * through FinishBuy, which drops sold-out tabs or closes the window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GiftGUI : IGUI, IPropModify {
	private GUIResource guiRes;
	private GuiData gdata;
	
	/// <summary>
	/// -1 selects tab mode; any other value is a store id for single mode.
	/// </summary>
	private int iStoreId = -1;
	private List<TimeLimitGift> timeLimitGift;
	private StoreData currStoreData;
	
	private int iCurrIndex;
	private int iClickIndex;
	private bool isTryUse;
	
	private Scene clickScene;
	private string strOrigionGUI;
	/// <summary>
	/// Called at most once, because Close and CloseSelf clear it after invoking it.
	/// </summary>
	private MyGiftTipManager.CloseGiftTip closeEvent = null;
	
	private Vector2 clickBgPivot;
	private float fClickBgScale = 1.0f;
	private Vector2 clickFlagPivot;
	private float fFlagScale = 1.0f;
	
	private float fFlagScaleDuration = 0.5f;
	private float fClickScaleDuration = 0.25f;
	
	/// <summary>
	/// Both start at 0, so the first Action sees a large elapsed time, restarts the flag cycle and
	/// ends any button pulse.
	/// </summary>
	private float fFlagScaleStartTime;
	private float fBgScaleStartTime;
	
	public GiftGUI (string origionGUI, int storeId = -1, bool tryuse = false, Scene scene = null, MyGiftTipManager.CloseGiftTip closeEvent = null) {
		this.iStoreId = storeId;
		this.isTryUse = tryuse;
		this.clickScene = scene;
		this.strOrigionGUI = origionGUI;
		this.closeEvent = closeEvent;
	}
	
	public void SetGUIResourceList()
	{
		Control.guiManager.guiResources.Add(guiRes);		
	}
	
	public void Init()
	{
		gdata = new GuiData();		
		gdata.isShow = false;
		gdata.id = GUIDef.GUI_GiftGUI;
		
		guiRes = new GUIResource("GiftGUI",true,-1,-1, false);
		
		gdata.x = (int) guiRes.ox;
		gdata.y = (int) guiRes.oy;
		gdata.width = guiRes.width;
		gdata.height = guiRes.height;

		if (iStoreId != -1) {
			currStoreData = StoreManager.GetStoreById(iStoreId);
			currStoreData.Reset();
		} else {
			// An empty list leaves currStoreData null, so MainWindow draws no offer, only the
			// close button.
			timeLimitGift = StoreManager.timeLimitGift;
			if (timeLimitGift.Count > 0) {
				iCurrIndex = 0;
				currStoreData = timeLimitGift[iCurrIndex].storeData;
			}
			
			for (int i = 0; i < timeLimitGift.Count; i++) {
				timeLimitGift[i].storeData.Reset();
			}
		}
		
		// Centers of rects[8], where the action button is drawn, and rects[12], where images[12]
		// is drawn. ScaleAroundPivot uses them so both grow and shrink in place.
		clickBgPivot = new Vector2(guiRes.rects[8].x + guiRes.rects[8].width * 0.5f,
			guiRes.rects[8].y + guiRes.rects[8].height * 0.5f);
		clickFlagPivot = new Vector2(guiRes.rects[12].x + guiRes.rects[12].width * 0.5f,
			guiRes.rects[12].y + guiRes.rects[12].height * 0.5f);
		
		fClickBgScale = 1.0f;
		// The flag is drawn at 1.5 until the first Action replaces the value.
		fFlagScale = 1.5f;
		
		LoadIcon();
		
		if (currStoreData!=null)
			currStoreData.Reset();
	}
	
	private void LoadIcon () {
		if (iStoreId == -1) {
			if (timeLimitGift != null) {
				for (int i = 0; i < timeLimitGift.Count; i++) {
					timeLimitGift[i].LoadIcon();
					// Rect is a struct, so each tab gets its own copy of rects[2], shifted down by
					// one rects[4] height per index. With a height of 100, tab 2 sits 200 pixels
					// below tab 0.
					timeLimitGift[i].rect = guiRes.rects[2];
					timeLimitGift[i].rect.y += guiRes.rects[4].height * i;
				}
			}
		} else {
			if (currStoreData != null) {
				currStoreData.bitTexPhoto = Resource.GetIcon(currStoreData.strBigIcon, 670, 456);	
			}
		}
	}
	
	private void FreeIcon () {
		if (iStoreId == -1) {
			if (timeLimitGift != null) {
				for (int i = 0; i < timeLimitGift.Count; i++) {
					timeLimitGift[i].FreeIcon();
				}
			}
		} else {
			if (currStoreData != null) {
				Resource.FreeIcon(currStoreData.strBigIcon);	
			}
		}
	}
	
	/// <summary>
	/// After this gdata is null, so Action and Draw do nothing.
	/// </summary>
	private void Free()
	{
		if (guiRes != null) {
			guiRes.Free();
			guiRes = null;
		}
		gdata = null;
		FreeIcon();
	}

	public void Open () {
		gdata.isShow = true;

		
		
		// Both modes log an open event carrying the origin name. Only single mode also calls
		// PopupSale with the store id, and it reads currStoreData.strName, so Init must have found
		// a store.
		if (iStoreId == -1)
		{
			Dictionary<string, object> dic2 = new Dictionary<string, object>();
			dic2.Add("Open", strOrigionGUI);
			Statistics.OnEvent("所有礼包", dic2);
		}
		else
		{
			Dictionary<string, object> dic1 = new Dictionary<string, object>();
			dic1.Add("Open", strOrigionGUI);
			Statistics.OnEvent(currStoreData.strName, dic1);
						
			DeviceInterface.PopupSale(iStoreId.ToString());
		}
		
	}
	
	public void Close () {
		Free();
		
		if (closeEvent != null) {
			closeEvent();
			closeEvent = null;
		}
	}

	public void Action () {
		if (gdata != null && gdata.isFocus) {
			
			
			// The flag runs a 0.5 s cycle: 1.1 down to 1.0 over the first 0.25 s, then back up to
			// 1.1, restarting when the cycle ends. At 0.3 s the factor is 0.3 / 0.25 - 1 = 0.2,
			// giving a scale of 1.02. The divisors 0.25 and 0.125 are each duration halved and
			// written out, so changing a duration means changing them too.
			float deltaTime = Time.time - fFlagScaleStartTime;
			
			if (deltaTime <= fFlagScaleDuration) {
				if (deltaTime < fFlagScaleDuration * 0.5f) {
					fFlagScale = Mathf.Lerp(1.1f, 1.0f, deltaTime / 0.25f);
				} else {
					// The midpoint of each flag cycle starts one button pulse if none is running.
					if (fBgScaleStartTime == -1) {
						fBgScaleStartTime = Time.time;
					}
					
					fFlagScale = Mathf.Lerp(1.0f, 1.1f, deltaTime / 0.25f - 1.0f);
				}
			} else {
				fFlagScale = 1.1f;
				fFlagScaleStartTime = Time.time;
			}
			
			if (fBgScaleStartTime != -1) {
				float deltaTi = Time.time - fBgScaleStartTime;
				
				// The button pulse lasts 0.25 s, going from 1.1 down to 1.0 and back. Afterwards
				// -1 marks it idle, and the last scale stays in place.
				if (deltaTi <= fClickScaleDuration) {
					if (deltaTi < fClickScaleDuration * 0.5f) {
						fClickBgScale = Mathf.Lerp(1.1f, 1.0f, deltaTi / 0.125f);
					} else {
						fClickBgScale = Mathf.Lerp(1.0f, 1.1f, deltaTi / 0.125f - 1.0f);
					}
				} else {
					fBgScaleStartTime = -1;
				}
			}
		}
	}

	public void Draw () {
		if (gdata != null && gdata.isShow) {
			GUI.BeginGroup(new Rect(gdata.x, gdata.y, gdata.width, gdata.height));			
			MainWindow(gdata.id);
			GUI.EndGroup();
		}
	}

	private void MainWindow (int windowID) {	
		
		// In tab mode every tab is a button, and the selected one gets its activeIcon drawn over
		// it.
		if (iStoreId == -1) {
			for (int i = 0; i < timeLimitGift.Count; i++) {
				if (GUI.Button(timeLimitGift[i].rect, string.Empty, timeLimitGift[i].style)) {
					iClickIndex = i;
					GUIEvent((int)ClickEvent.ClickEvent_Click1);
				}
				
				if (i == iCurrIndex) {
					GUI.DrawTexture(timeLimitGift[i].rect, timeLimitGift[i].activeIcon);
				}
			}
		}
		
		if (currStoreData != null)
		{
			GUI.DrawTexture(guiRes.rects[6], currStoreData.bitTexPhoto);

			// The button is drawn under a scale around its center. The matrix must be restored
			// before each early return, and such a return also skips the flag and the close button
			// for that frame.
			Matrix4x4 save = GUI.matrix;
			GUIUtility.ScaleAroundPivot(new Vector2(fClickBgScale,fClickBgScale), clickBgPivot);

			// Try-use mode takes the button whatever the ConsumeType.
			if (isTryUse) {
				if (MyGUI.Button(guiRes.rects[8], S._("免费试用"), CommonStyle.bigGreenSquareBtnStyle)) {
					GUIEvent((int)ClickEvent.ClickEvent_Click3);
					GUI.matrix = save;
					return;
				}
			}
			else if (currStoreData.ConsumeType == StoreCurrencyType.Rmb)
			{
				// An Rmb offer uses an unlabeled button, with the price and an icon drawn over it.
				if (GUI.Button(guiRes.rects[8], string.Empty, CommonStyle.bigGreenSquareBtnStyle)) {
					GUIEvent((int)ClickEvent.ClickEvent_Click2);
					GUI.matrix = save;
					return;
				}
				MyGUI.Label(guiRes.rects[10], currStoreData.strFinalPrice, CommonText.str30middleStyles[0],1.0f);
				GUI.DrawTexture(guiRes.rects[9], guiRes.images[9]);
			}
			else if ((byte)currStoreData.ConsumeType<10)
			{
				if (MyGUI.Button(guiRes.rects[8], S._("领    取"), CommonStyle.bigGreenSquareBtnStyle)) {
					GUIEvent((int)ClickEvent.ClickEvent_Click2);
					GUI.matrix = save;
					return;
				}
			}
			else
			{
				if (MyGUI.Button(guiRes.rects[8], S._("前往获取"), CommonStyle.bigGreenSquareBtnStyle)) {
					GUIEvent((int)ClickEvent.ClickEvent_Click4);
				}
			}

			GUI.matrix = save;
			GUIUtility.ScaleAroundPivot(new Vector2(fFlagScale, fFlagScale), clickFlagPivot);
			GUI.DrawTexture(guiRes.rects[12], guiRes.images[12]);
			GUI.matrix = save;
		}
			

		// In try-use mode no close button is drawn, so the window is left through the try-use
		// button, which closes it.
		if (!isTryUse) {
			if (GUI.Button(guiRes.rects[87],string.Empty, CommonStyle.closeBtnStyle)) {
				GUIEvent((int)ClickEvent.ClickEvent_Close);
			}
		}	
	}
	
	
	public int CurrentClickButton()
	{
		return 0;
	}

	public void DrawHintBox(Rect targetposition, bool showme, HintType type){

	}
	
	public GuiData GetGUIData()
	{
		return gdata;
	}
	
	public void GUIEvent(int eventType)
	{
		// The event type is recorded before the focus, input and guide checks, so it is set even
		// when the click is then ignored.
		Control.guiManager.currentGUIEventType = eventType;
		
		if (!gdata.isFocus || Control.inputManager.GetState() == false)
			return;
		
		if (Control.myGuideManager.CanTriggerUiEvent(false) == false)
			return;
			
		Control.guiManager.CloseGUI(GUIDef.GUI_TipsInfoGUI);
		
		Control.audioManager.PlaySound("ui/anjian");
		
		switch (eventType)
		{
		case (int)ClickEvent.ClickEvent_Close:
			// Closing with a scene loads that scene before the window closes.
			if (clickScene != null) {
				Control.sceneManager.LoginScene(clickScene);
			}
			Control.guiManager.CloseGUI(gdata.id);
			break;
		case (int)ClickEvent.ClickEvent_Click1:
			// Clicking the selected tab changes nothing. Clicking another tab makes it current and
			// resets its data.
			if (iClickIndex != iCurrIndex) {
				iCurrIndex = iClickIndex;
				currStoreData = timeLimitGift[iCurrIndex].storeData;
				
				if (currStoreData != null) {
					currStoreData.Reset();
				}
			}
			break;
		
		case (int)ClickEvent.ClickEvent_Click2:
			if (currStoreData != null) {
				// FinishBuy runs when DoBuy reports back with the bought store.
				currStoreData.DoBuy(strOrigionGUI, FinishBuy);
			}
			break;
		case (int)ClickEvent.ClickEvent_Click3:
			if (currStoreData != null) {
				currStoreData.HandleTryUse();
				Control.guiManager.CloseGUI(gdata.id);
			}
			break;
		case (int)ClickEvent.ClickEvent_Click4:
			if (currStoreData != null) {
				// The byte value of ConsumeType is used as the id of the window to open.
				Control.guiManager.OpenGUIById((byte)currStoreData.ConsumeType, null, S._("礼包界面"));
			}
			break;
		}
	}
	
	/// <summary>
	/// Clearing closeEvent keeps a later Close from calling it again.
	/// </summary>
	private void CloseSelf () {
		if (closeEvent != null) {
			closeEvent();
			closeEvent = null;
		}
		Control.guiManager.CloseGUI(gdata.id);
	}
		
	private void FinishBuy (StoreData store) {
		if (iStoreId == -1) {
			// An iMaxBuyTime of -1 means no limit, so only a gift whose buys reach its limit is
			// removed.
			if (store.iMaxBuyTime != -1 && store.iHadBuyTime >= store.iMaxBuyTime) {
				int iCurrDelete = -1;
				int iIndex = 0;
				// The remaining tabs are laid out again, skipping the removed one. With three tabs
				// and the middle one sold out, tab 0 keeps offset 0 and tab 2 moves to offset 1.
				for (int i = 0; i < timeLimitGift.Count; i++) {
					if (timeLimitGift[i].iStoreId == store.iGuid) {
						iCurrDelete = i;
					} else {
						timeLimitGift[i].rect = guiRes.rects[2];
						timeLimitGift[i].rect.y += guiRes.rects[4].height * iIndex;
						iIndex++;
					}
				}
				
				if (iCurrDelete != -1) {
					timeLimitGift[iCurrDelete].FreeIcon();
					timeLimitGift.RemoveAt(iCurrDelete);
				}
				
				// Selection returns to the first tab; with no gifts left the window closes.
				if (timeLimitGift.Count > 0) {
					iCurrIndex = 0;
					currStoreData = timeLimitGift[iCurrIndex].storeData;
				} else {
					CloseSelf();
				}
			}
		} else {
			// In single mode any completed purchase closes the window.
			CloseSelf();
		}
	}
	
	
	public void SetFoucs(bool ok)
	{
		gdata.isFocus = ok;
	}
	
	/// <summary>
	/// When props change, this resets the shown store's data, or every tab's data in tab mode.
	/// </summary>
	public void PropModifyEvent () {
		if (iStoreId != -1) {
			currStoreData.Reset();
		} else {
			for (int i = 0; i < timeLimitGift.Count; i++) {
				timeLimitGift[i].storeData.Reset();
			}
		}
	}
}
