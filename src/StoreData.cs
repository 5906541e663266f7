using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One record of the store table (ti_shangcheng.dat) and its buy count.
/// </summary>
public class StoreData
{
	public delegate void FinishBuyDelegate(StoreData store);

	public int iGuid;
	public string strName;
	public string strBigIcon;
	public string strTabIcon;
	public StoreCurrencyType ConsumeType;
	public int iPrice;
	public int iMaxBuyTime = -1;
	public byte iKind;
	public string strGoods;

	public int iHadBuyTime;
	public bool isHadTryUse;
	public string strFinalPrice;
	public Texture2D bitTexPhoto;

	public void Reset()
	{
		strFinalPrice = ConsumeType == StoreCurrencyType.Rmb ? "¥" + iPrice : iPrice.ToString();
	}

	/// <summary>
	/// Brings the price text up to date, then answers whether the pack can still be bought; -1
	/// sets no cap.
	/// </summary>
	public bool Check()
	{
		Reset();
		return iMaxBuyTime == -1 || iHadBuyTime < iMaxBuyTime;
	}

	/// <summary>
	/// Real money goes through the platform's billing and stops when unpaid; a claim costs nothing.
	/// </summary>
	public void DoBuy(string origin, FinishBuyDelegate callback)
	{
		if (!Check())
			return;
		if (ConsumeType == StoreCurrencyType.Rmb && !DeviceInterface.Pay(iGuid.ToString(), iPrice))
			return;
		iHadBuyTime++;
		GetPropsTipsGUI.Instance.SetShowProps(Utils.Str2Props(strGoods));
		Control.guiManager.PropModify();
		Dictionary<string, object> dic = new Dictionary<string, object>();
		dic.Add("Buy", origin);
		Statistics.OnEvent(strName, dic);
		if (callback != null)
			callback(this);
	}

	public void HandleTryUse()
	{
		isHadTryUse = true;
		Dictionary<string, object> dic = new Dictionary<string, object>();
		dic.Add("TryUse", strName);
		Statistics.OnEvent(strName, dic);
	}
}
