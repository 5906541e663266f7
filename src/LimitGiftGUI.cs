/*
 * Shows the current time-limited offer from StoreManager.CurrTimeLimitBuyStore. It uses the same
 * "GiftGUI" layout and the same flag and button pulse as the gift window, but has one offer only,
 * no try-use mode, no tabs and no close callback. Init loads the offer and its big icon, and Open
 * logs the open and shows the sale popup. The buy or go-to button goes through GUIEvent, and after
 * a purchase FinishBuy refetches the current offer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LimitGiftGUI : IGUI, IPropModify {
	private GUIResource guiRes;
	private GuiData gdata;
	
	/// <summary>
	/// Null when no offer is running; MainWindow then draws only the close button.
	/// </summary>
	private StoreData currStoreData;
	
	private Vector2 clickBgPivot;
	private float fClickBgScale = 1.0f;
	private Vector2 clickFlagPivot;
	private float fFlagScale = 1.0f;
	
	private float fFlagScaleDuration = 0.5f;
	private float fClickScaleDuration = 0.25f;
	
	private float fFlagScaleStartTime;
	private float fBgScaleStartTime;
	
	public LimitGiftGUI () {
		
	}
	
	public void SetGUIResourceList()
	{
		Control.guiManager.guiResources.Add(guiRes);		
	}
	
	public void Init()
	{
		gdata = new GuiData();		
		gdata.isShow = false;
		gdata.id = GUIDef.GUI_LimitGiftGUI;
		
		guiRes = new GUIResource("GiftGUI",true,-1,-1, false);
		
		gdata.x = (int) guiRes.ox;
		gdata.y = (int) guiRes.oy;
		gdata.width = guiRes.width;
		gdata.height = guiRes.height;
		
		// Read once here; only FinishBuy fetches it again.
		currStoreData = StoreManager.CurrTimeLimitBuyStore;
		
		clickBgPivot = new Vector2(guiRes.rects[8].x + guiRes.rects[8].width * 0.5f,
			guiRes.rects[8].y + guiRes.rects[8].height * 0.5f);
		clickFlagPivot = new Vector2(guiRes.rects[12].x + guiRes.rects[12].width * 0.5f,
			guiRes.rects[12].y + guiRes.rects[12].height * 0.5f);
		
		fClickBgScale = 1.0f;
		// Drawn at 1.5 until the first Action overwrites it.
		fFlagScale = 1.5f;
		
		if (currStoreData != null) {
			currStoreData.Reset();
			// The big icon is requested at 670 by 456, and FreeIcon later releases it by the same
			// strBigIcon name.
			currStoreData.bitTexPhoto = Resource.GetIcon(currStoreData.strBigIcon, 670, 456);	
		}
	}
	
	private void FreeIcon () {
		if (currStoreData != null) {
			Resource.FreeIcon(currStoreData.strBigIcon);	
		}
	}
	
	private void Free()
	{
		if (guiRes != null) {
			guiRes.Free();
			guiRes = null;
		}
		gdata = null;
		FreeIcon();
	}

	/// <summary>
	/// The open event always names the main window as its origin. The sale popup needs an offer,
	/// since it uses the offer's id.
	/// </summary>
	public void Open () {
		gdata.isShow = true;
		
		Dictionary<string, object> dic = new Dictionary<string, object>();
		dic.Add("Open", S._("主界面"));

		Statistics.OnEvent("限时购买", dic);
		
		if (currStoreData != null)
			DeviceInterface.PopupSale (currStoreData.iGuid.ToString());
	}
	
	/// <summary>
	/// Only frees resources; unlike the gift window, there is no callback to run.
	/// </summary>
	public void Close () {
		Free();
	}

	public void Action () {
		if (gdata != null && gdata.isFocus) {
			
			
			// Same timing as the gift window: at 0.1 s the flag scale is Lerp(1.1, 1.0, 0.4) =
			// 1.06, and at the 0.25 s midpoint a 0.25 s button pulse starts.
			float deltaTime = Time.time - fFlagScaleStartTime;
			
			if (deltaTime <= fFlagScaleDuration) {
				if (deltaTime < fFlagScaleDuration * 0.5f) {
					fFlagScale = Mathf.Lerp(1.1f, 1.0f, deltaTime / 0.25f);
				} else {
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
				
				if (deltaTi <= fClickScaleDuration) {
					if (deltaTi < fClickScaleDuration * 0.5f) {
						// At 0.05 s into the pulse the button scale is Lerp(1.1, 1.0, 0.4) = 1.06.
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
		
		if (currStoreData != null)
		{
			GUI.DrawTexture(guiRes.rects[6], currStoreData.bitTexPhoto);

			Matrix4x4 save = GUI.matrix;
			GUIUtility.ScaleAroundPivot(new Vector2(fClickBgScale,fClickBgScale), clickBgPivot);

			// Rmb shows the price; below 10 claims; anything else opens the window whose
			// id is ConsumeType.
			if (currStoreData.ConsumeType == StoreCurrencyType.Rmb)
			{
				if (GUI.Button(guiRes.rects[8], string.Empty, CommonStyle.bigGreenSquareBtnStyle)) {
					GUIEvent((int)ClickEvent.ClickEvent_Click2);
					// Returning skips the rest of this frame's drawing: the flag and the close
					// button.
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
					// Here Click3 is the go-to button, where the gift window uses Click4.
					GUIEvent((int)ClickEvent.ClickEvent_Click3);
					GUI.matrix = save;
					return;
				}
			}

			GUI.matrix = save;
			GUIUtility.ScaleAroundPivot(new Vector2(fFlagScale, fFlagScale), clickFlagPivot);
			GUI.DrawTexture(guiRes.rects[12], guiRes.images[12]);
			GUI.matrix = save;
		}
			


		// The close button is drawn whether or not an offer exists.
		if (GUI.Button(guiRes.rects[87],string.Empty, CommonStyle.closeBtnStyle)) {
			GUIEvent((int)ClickEvent.ClickEvent_Close);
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
		// Recorded before the checks, so the type is stored even when the click is ignored because
		// of focus, input or guide state.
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
			Control.guiManager.CloseGUI(gdata.id);
			break;
		case (int)ClickEvent.ClickEvent_Click2:
			if (currStoreData != null) {
				// The origin passed to DoBuy comes from GetGuiNameById, which has no case for
				// GUI_LimitGiftGUI and so passes string.Empty.
				currStoreData.DoBuy(GUIDef.GetGuiNameById(gdata.id), FinishBuy);
			}
			break;
		case (int)ClickEvent.ClickEvent_Click3:
			if (currStoreData != null) {
				Control.guiManager.OpenGUIById((byte)currStoreData.ConsumeType, null, S._("礼包界面"));
			}
			break;
		}
	
	}
		
	/// <summary>
	/// The old id and icon are taken before refetching, because currStoreData is replaced. No next
	/// offer frees the old icon and closes the window. The same offer, still on sale, keeps its
	/// loaded icon. Otherwise the old icon is freed and the new one loaded.
	/// </summary>
	private void FinishBuy (StoreData store) {
		
		int lastId = currStoreData.iGuid;
		string oldIcon = currStoreData.strBigIcon;

		currStoreData = StoreManager.CurrTimeLimitBuyStore;
		
		if (currStoreData == null) {
			Resource.FreeIcon(oldIcon);
			Control.guiManager.CloseGUI(gdata.id);
			return;
		}
		
		if (currStoreData.iGuid == lastId) {
			return;
		}

		
		Resource.FreeIcon(oldIcon);
		
		currStoreData.bitTexPhoto = Resource.GetIcon(currStoreData.strBigIcon, 670, 456);
			
		// Check runs only when a different offer has taken over; the same-offer return above skips
		// it.
		currStoreData.Check();
	}
	
	
	public void SetFoucs(bool ok)
	{
		gdata.isFocus = ok;
	}
		
	/// <summary>
	/// Resets the offer's data when props change; with no offer nothing happens.
	/// </summary>
	public void PropModifyEvent () {
		if (currStoreData != null) {
			currStoreData.Reset();
		}
	}
}
