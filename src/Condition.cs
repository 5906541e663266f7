using System.Collections.Generic;

/// <summary>
/// The conditions of a gift popup or a guide, "type,p1,p2|…". Type 1 holds when the player's level
/// is within p1..p2, p2 -1 meaning no upper bound. All must hold; none means met.
/// </summary>
public class Condition
{
	public int iType;
	public int iFirParm;
	public int iSecParm;

	public static List<Condition> Compute(string str)
	{
		List<Condition> conditions = new List<Condition>();
		if (string.IsNullOrEmpty(str))
			return conditions;
		foreach (string entry in str.Split('|'))
		{
			string[] parts = entry.Split(',');
			if (parts.Length < 3)
				continue;
			Condition condition = new Condition();
			condition.iType = int.Parse(parts[0]);
			condition.iFirParm = int.Parse(parts[1]);
			condition.iSecParm = int.Parse(parts[2]);
			conditions.Add(condition);
		}
		return conditions;
	}

	public static bool MeetAll(List<Condition> conditions)
	{
		foreach (Condition condition in conditions)
		{
			if (!condition.IsMet())
				return false;
		}
		return true;
	}

	private bool IsMet()
	{
		int iLevel = PlayerManager.player.iLevel;
		if (iType == 1)
			return iLevel >= iFirParm && (iSecParm == -1 || iLevel <= iSecParm);
		return false;
	}
}
