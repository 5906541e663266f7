/*
 * Loads the reward records from a binary file into a static table keyed by id, and looks them up,
 * returning null for an unknown id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The rewards table, ti_jiangli.dat.
/// </summary>
public static class RewardManager
{
	private static Dictionary<int, RewardInfo> allReward = new Dictionary<int, RewardInfo>();

	public static void LoadAllRewardFromDat()
	{
		allReward.Clear();
		FileIO io = new FileIO("ti_jiangli.dat", true);
		if (io.CheckFile())
		{
			try
			{
				// Each record is an Int32 id followed by the items string; after a read error the
				// records read so far are kept.
				Int32 count = io.GetShort();
				for (int i = 0; i < count; i++)
				{
					RewardInfo reward = new RewardInfo();
					reward.iRewardId = io.GetInt();
					reward.strItems = io.GetString();
					allReward[reward.iRewardId] = reward;
				}
			}
			catch (Exception e)
			{
				Debuger.Log(e.ToString());
			}
		}
		io.Close();
	}

	public static RewardInfo GetRewardInfo(int id)
	{
		RewardInfo reward;
		return allReward.TryGetValue(id, out reward) ? reward : null;
	}
}
