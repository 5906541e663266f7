using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One gift popup of ti_libao_tankuang.dat: what triggers it, its conditions, the stores it offers
/// and how often it may show.
/// </summary>
public class GiftTip
{
	public enum ETrigger
	{
		EEnterScene = 1,
	}

	public class TriggerInfo
	{
		public ETrigger Type;
		public string Fir_parm;
	}

	public int iTipId;
	public TriggerInfo Trigger;
	public List<Condition> conditions = new List<Condition>();
	public int StoreId;
	public List<int> storeIds = new List<int>();
	public byte show_type;
	public int iMaxTime;
	public int iCurrTime;

	/// <summary>
	/// "type,parm"; an empty string leaves Trigger null.
	/// </summary>
	public void ComputeTrigger(string str)
	{
		if (string.IsNullOrEmpty(str))
			return;
		string[] parts = str.Split(',');
		Trigger = new TriggerInfo();
		Trigger.Type = (ETrigger)int.Parse(parts[0]);
		Trigger.Fir_parm = parts.Length > 1 ? parts[1] : string.Empty;
	}

	public void ComputeConditions(string str)
	{
		conditions = Condition.Compute(str);
	}

	/// <summary>
	/// The store id, -1 meaning every time-limited gift.
	/// </summary>
	public void InitTriggerGifts(string str)
	{
		StoreId = int.Parse(str);
		storeIds.Clear();
		if (StoreId == -1)
		{
			foreach (TimeLimitGift gift in StoreManager.timeLimitGift)
				storeIds.Add(gift.iStoreId);
		}
		else
		{
			storeIds.Add(StoreId);
		}
	}

	public bool ExistCanBuyGift()
	{
		foreach (int id in storeIds)
		{
			StoreData store = StoreManager.GetStoreById(id);
			if (store != null && store.Check())
				return true;
		}
		return false;
	}

	public bool MeetTheConditions()
	{
		return Condition.MeetAll(conditions);
	}

	/// <summary>
	/// show_type 1 opens the window in try-use mode.
	/// </summary>
	public void OpenGiftUI(string gui_name, Scene scene, MyGiftTipManager.CloseGiftTip closeEvent)
	{
		Control.guiManager.OpenGUI(new GiftGUI(gui_name, StoreId, show_type == 1, scene, closeEvent));
	}
}
