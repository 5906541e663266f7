/*
 * GUIDef gives each window an integer id, maps some ids to localized display names through S._,
 * and reports which ids count as open systems. GetPropsTipsGUI is a lazily created single instance
 * that shows a queue of Props one at a time as a banner. Each item slides in from the right edge
 * to fCenterX, holds, slides out to the left, and then the next item follows. Action moves
 * fCurShowX each frame and calls CheckTheNext once an item has left. CheckTheNext frees the old
 * icon and then loads the next one, or closes after the last. Draw shifts all banner content by
 * fCurShowX.
 */
using UnityEngine;

using System.Collections.Generic;

public class GUIDef {
	public const int GUI_MainGUI		= 0;
	public const int GUI_QuestionGUI	= 1;
	public const int GUI_ShowInfoGUI	= 2;
	public const int GUI_PauseGUI		= 3;
	public const int GUI_TipsInfoGUI	= 4;
	public const int GUI_GetPropsTipsGUI 			= 5;
	public const int GUI_WaitForReqGUI	= 6;
	public const int GUI_PropsInfoGUI	= 7;
	public const int GUI_FullScreenGUI	= 8;
	public const int GUI_OrigionGUI		= 9;
	public const int GUI_SetupGUI		= 10;
	public const int GUI_ShowDesGUI		= 11;
	public const int GUI_RaiseForceGUI  = 12;
	public const int GUI_FocusTipsInfoGUI			= 13;
	

	public const int GUI_FightGUI		= 50;
	public const int GUI_ChooseFubenGUI	= 51;
	public const int GUI_FubenInfoGUI	= 52;
	public const int GUI_CompleteFubenGUI	= 53;
	public const int GUI_ActivityMainGUI = 54;
	public const int GUI_SkillGUI = 55;
	public const int GUI_AwardGUI	= 56;
	public const int GUI_StoreGUI	= 57;
	public const int GUI_ReliveGUI	= 58;
	public const int GUI_DigGUI	= 59;
	public const int GUI_PlayerAttrGUI = 60;
	
	public const int GUI_FashionClothGUI	= 61;
	public const int GUI_FashionWeaponGUI	= 62;
	public const int GUI_FashionHeadGUI	= 63;
	
	public const int GUI_StoryGUI = 71;
	public const int GUI_StoryGUI_EN = 72;
	
	public const int GUI_OneDigAwardGUI = 76;
	public const int GUI_TenDigAwardGUI = 77;
	public const int GUI_DigPresentGUI = 78;
	
	public const int GUI_GiftGUI = 81;
	public const int GUI_NightGiftGUI = 82;
	public const int GUI_LimitGiftGUI = 83;
	public const int GUI_LimitNightGiftGUI = 84;
	
	public const int GUI_AthleticsGUI = 102;
	public const int GUI_WorldBoss = 103;
	
	public const int GUI_PetGUI = 111;
	public const int GUI_PetViewGUI = 112;
	public const int GUI_PetBattleGUI = 113;
	
	/// <summary>
	/// Ids without a case, such as GUI_QuestionGUI, GUI_StoryGUI_EN or GUI_LimitGiftGUI, return
	/// string.Empty.
	/// </summary>
	public static string GetGuiNameById (int id) {
		switch (id) {
		case GUI_MainGUI:		return S._("主界面");
		case GUI_FightGUI:	return S._("战斗界面");
		case GUI_ChooseFubenGUI:	return S._("副本选择界面");
		case GUI_FubenInfoGUI:	return S._("副本信息界面");
		case GUI_CompleteFubenGUI:	return S._("副本完成界面");
		case GUI_ActivityMainGUI:	return S._("强化总界面");
		case GUI_SkillGUI:	return S._("技能界面");
		case GUI_AwardGUI:	return S._("奖励界面");
		case GUI_StoreGUI:	return S._("商城界面");
		case GUI_ReliveGUI:	return S._("复活界面");
		case GUI_DigGUI:	return S._("挖宝界面");
		case GUI_PlayerAttrGUI:	return S._("角色属性界面");
		case GUI_FashionClothGUI:	return S._("时装界面");
		case GUI_FashionWeaponGUI:	return S._("武器界面");
		case GUI_FashionHeadGUI:	return S._("头饰界面");
		case GUI_StoryGUI:	return S._("剧情界面");
		case GUI_OneDigAwardGUI:	return S._("单次挖宝界面");
		case GUI_TenDigAwardGUI:	return S._("十次挖宝界面");
		case GUI_DigPresentGUI:	return S._("十连挖赠送界面");
		case GUI_GiftGUI:	return S._("礼包界面");
		case GUI_AthleticsGUI:	return S._("竞技界面");
		case GUI_WorldBoss:	return S._("世界BOSS界面");
		case GUI_PetGUI:	return S._("宠物界面");
		case GUI_PetViewGUI:	return S._("宠物获得界面");
		case GUI_PetBattleGUI:	return S._("宠物布阵界面");
		default:	return string.Empty;
		}
	}
	
	/// <summary>
	/// Only the athletics and world boss ids report false; every other value, including ids not
	/// defined here, reports true.
	/// </summary>
	public static bool IsSystemOpen (int id) {
		switch (id) {
		case GUI_AthleticsGUI:
		case GUI_WorldBoss:
			return false;
		default:
			return true;
		}
	}

}

public class GetPropsTipsGUI
{
	private GUIResource guiRes;
	private GuiData gdata;
	
	private List<Props> listShowProps;
	/// <summary>
	/// -1 means the current queue has not started. CheckTheNext turns -1 into index 0 and opens the
	/// banner; for any other value it steps forward by one.
	/// </summary>
	private int iCurShowIndex;
	
	private Props curShowProps;
	/// <summary>
	/// Horizontal offset of the content group. It starts at gdata.width, just off the right edge,
	/// falls to fCenterX while entering, then falls to 0 or below while leaving.
	/// </summary>
	private float fCurShowX;
	private float fCenterX;
	private float fStoreStartTime;
	/// <summary>
	/// The phases last 0.4 s entering, 1.0 s holding and 0.2 s leaving. Init derives both speeds
	/// from these values, so changing them after Init leaves the speeds unchanged.
	/// </summary>
	private float fEnterTime = 0.4f;
	private float fStopTime = 1.0f;
	private float fLeaveTime = 0.2f;
	private float fEnterSpeed;
	private float fLeaveSpeed;

	

	
	public GetPropsTipsGUI()
	{
		Init();
	}
	
	private static GetPropsTipsGUI instance = null;
	public static GetPropsTipsGUI Instance	{
		get {
			if (instance == null) {
				instance = new GetPropsTipsGUI();
			}
			return instance;
		}
	}

	public void Init(){
		gdata = new GuiData();		
		gdata.isShow = false;
		gdata.id = GUIDef.GUI_GetPropsTipsGUI;
		
		guiRes = new GUIResource("GetPropsTipsGUI",true,0,0, false);
			
		gdata.x = 0;
		gdata.width = Screen.width;
		gdata.height = guiRes.height;
		// Places the banner three heights above the vertically centered spot. With a 720 pixel
		// screen and a 60 pixel banner, y = (720 - 60) / 2 - 180 = 150.
		gdata.y = (Screen.height-gdata.height)/2 - gdata.height*3;
		
		// With a 1280 pixel width and a 400 pixel wide rects[3], fCenterX is 440. Entering covers
		// 840 pixels in 0.4 s (2100 px/s), and leaving covers 440 pixels in 0.2 s (2200 px/s).
		fCenterX = (gdata.width - guiRes.rects[3].width) / 2;
		fEnterSpeed = (gdata.width - fCenterX) / fEnterTime;
		fLeaveSpeed = fCenterX / fLeaveTime;
	}
	
	/// <summary>
	/// A null item closes the banner. Otherwise the queue becomes a one-item list. If an item is
	/// already on screen it finishes its slide, and because the index is back at -1, the new item
	/// is shown next.
	/// </summary>
	public void SetShowProps (Props p) {
		if (p == null) {
			Close();
			return;
		}
		
		listShowProps = new List<Props>();
		listShowProps.Add(p);
		iCurShowIndex = -1;
		
		if (curShowProps == null)
			CheckTheNext();
	}
	
	/// <summary>
	/// The caller's list is kept by reference, so later changes to it change the queue. An item
	/// already on screen keeps animating, and the new list starts at its first entry once that item
	/// leaves.
	/// </summary>
	public void SetShowProps (List<Props> listProps) {
		Debuger.LogError("______展示物品列表长度：" + (listProps == null ? 0 : listProps.Count));
		if (listProps == null || listProps.Count <= 0) {
			Close();
			return;
		}
		
		listShowProps = listProps;
		iCurShowIndex = -1;
		
		if (curShowProps == null)
			CheckTheNext();		
	}
	
	public void Open() {
		gdata.isShow = true;
	}
	
	/// <summary>
	/// Clearing curShowProps stops Action, and clearing the queue makes the next SetShowProps start
	/// fresh.
	/// </summary>
	public void Close () {
		gdata.isShow = false;
		iCurShowIndex = -1;
		listShowProps = null;
		if (curShowProps != null) {
			Resource.FreeIcon(curShowProps.strIcon);
		}
		curShowProps = null;
	}
	
	/// <summary>
	/// Trace for a two-item queue: -1 becomes 0 and shows the first item, then 1 shows the second,
	/// then 2 is past the last index, so the banner closes.
	/// </summary>
	private void CheckTheNext () {
		if (curShowProps != null) {
			Resource.FreeIcon(curShowProps.strIcon);
			curShowProps = null;
		}
		
		fCurShowX = gdata.width;		

		int iLastIndex = listShowProps.Count - 1;
		if (iCurShowIndex == -1) {
			iCurShowIndex = 0;
			Open();
		} else {
			iCurShowIndex++;
		}
		
		if (iCurShowIndex >= 0 && iCurShowIndex <= iLastIndex) {
			curShowProps = listShowProps[iCurShowIndex];
			curShowProps.icon = Resource.GetIcon(curShowProps.strIcon);
		} else {
			Close();
		}
		
		// The hold timer in Action counts from here, so an item starts leaving fEnterTime +
		// fStopTime (1.4 s) after it began entering.
		fStoreStartTime = Time.time;
	}

	public void Action()
	{
		if (gdata != null && gdata.isShow && curShowProps != null && fCurShowX > 0) {
			if (fCurShowX > fCenterX) {
				fCurShowX -= Time.deltaTime * fEnterSpeed;
			} else {
				if (Time.time - fStoreStartTime > fEnterTime + fStopTime) {
					fCurShowX -= Time.deltaTime * fLeaveSpeed;
					if (fCurShowX <= 0) {
						// The value -1 keeps the guard above false if CheckTheNext ends in Close.
						// When a next item exists, CheckTheNext resets the offset to gdata.width.
						fCurShowX = -1;
						CheckTheNext();
					}
				}
			}
		}
	}


	public void Draw()
	{
		if (gdata != null && gdata.isShow) {
			GUI.BeginGroup(new Rect(gdata.x,gdata.y,gdata.width,gdata.height));
			
			// The inner group moves everything DrawTips draws by fCurShowX, while the outer group
			// clips it to the banner's rectangle.
			GUI.BeginGroup(new Rect(fCurShowX, 0, gdata.width, gdata.height));
				
			DrawTips();
				
			GUI.EndGroup();
			
			GUI.EndGroup();
		}
	}
	
	private void DrawTips () {
		if (curShowProps == null) {
			return;
		}
		
		GUI.DrawTexture(guiRes.rects[3], guiRes.images[3]);
		// iQuality indexes both PropsColorBGSquare and strTextColors, so it must be a valid index
		// into each.
		GUI.DrawTexture(guiRes.rects[4], CommonTexture2.PropsColorBGSquare[curShowProps.iQuality]);
		
		if (curShowProps.icon != null) {
			GUI.DrawTexture(guiRes.rects[4], curShowProps.icon);
		}

		// The name and iCurrStack are shown in the item's quality color, after a prefix in color
		// 5.
		MyGUI.Label(guiRes.rects[7], string.Format(S._("<color={0}>获得　</color><color={1}>{2} x{3}</color>"),
			CommonText.strTextColors[5], CommonText.strTextColors[curShowProps.iQuality], curShowProps.strName, curShowProps.iCurrStack),
			CommonText.str22leftStyles[0], 1.0f);
	}
	
	public void GUIEvent(int eventType)
	{
		if (eventType == (int)ClickEvent.ClickEvent_Close)
		{
		}
	}
	
	public void SetFoucs(bool ok)
	{
		gdata.isFocus = ok;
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
}
