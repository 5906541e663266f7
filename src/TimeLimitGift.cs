using UnityEngine;

/// <summary>
/// A time-limited gift pack shown as a tab of the gift window.
/// </summary>
public class TimeLimitGift
{
	public int iStoreId;
	public StoreData storeData;
	public Rect rect;
	public GUIStyle style = new GUIStyle();
	public Texture2D activeIcon;

	public TimeLimitGift(StoreData store)
	{
		iStoreId = store.iGuid;
		storeData = store;
	}

	public void LoadIcon()
	{
		activeIcon = Resource.GetIcon(storeData.strTabIcon);
		storeData.bitTexPhoto = Resource.GetIcon(storeData.strBigIcon, 670, 456);
	}

	public void FreeIcon()
	{
		Resource.FreeIcon(storeData.strTabIcon);
		Resource.FreeIcon(storeData.strBigIcon);
	}
}
