/*
 * Reads the store table into static lists that the lookups then search. LoadAllStoreFromDat must
 * run first, or they find nothing. Kind 1 rows are also wrapped as time-limited gifts.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The store table (ti_shangcheng.dat): kind 0 store packs, kind 1 time-limited gifts, kind 2
/// limited-time offers.
/// </summary>
public static class StoreManager
{
	private static List<StoreData> allStore = new List<StoreData>();
	public static List<TimeLimitGift> timeLimitGift = new List<TimeLimitGift>();

	public static void LoadAllStoreFromDat()
	{
		allStore.Clear();
		// Both lists are cleared so that a reload does not add every row twice.
		timeLimitGift.Clear();
		FileIO io = new FileIO("ti_shangcheng.dat", true);
		if (io.CheckFile())
		{
			try
			{
				// The fields are read in the file's order, so these calls must keep the table's
				// layout.
				Int32 count = io.GetShort();
				for (int i = 0; i < count; i++)
				{
					StoreData store = new StoreData();
					store.iGuid = io.GetInt();
					store.strName = io.GetString();
					store.strBigIcon = io.GetString();
					store.strTabIcon = io.GetString();
					store.ConsumeType = (StoreCurrencyType)io.GetByte();
					store.iPrice = io.GetInt();
					store.iMaxBuyTime = io.GetInt();
					store.iKind = io.GetByte();
					store.strGoods = io.GetString();
					allStore.Add(store);
					if (store.iKind == 1)
						timeLimitGift.Add(new TimeLimitGift(store));
				}
			}
			catch (Exception e)
			{
				// A failed read stops the loop, but the rows added before it stay loaded.
				Debuger.Log(e.ToString());
			}
		}
		// Runs whether or not the file was found.
		io.Close();
	}

	public static StoreData GetStoreById(int id)
	{
		return allStore.Find(store => store.iGuid == id);
	}

	/// <summary>
	/// The first limited-time offer that can still be bought, else null.
	/// </summary>
	public static StoreData CurrTimeLimitBuyStore
	{
		get { return allStore.Find(store => store.iKind == 2 && store.Check()); }
	}
}
