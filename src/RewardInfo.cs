using System.Collections.Generic;

public class RewardInfo
{
	public int iRewardId;
	public string strItems = string.Empty;

	/// <summary>
	/// New props for the reward's items.
	/// </summary>
	public List<Props> GetAward()
	{
		return Utils.Str2Props(strItems);
	}
}
