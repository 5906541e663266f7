using System.Collections.Generic;
using UnityEngine;

public static class Utils
{
	/// <summary>
	/// "x,y,z|x,y,z|…" to points; an entry without three numbers is skipped.
	/// </summary>
	public static List<Vector3> Str2Vector3(string str)
	{
		List<Vector3> points = new List<Vector3>();
		if (string.IsNullOrEmpty(str))
			return points;
		foreach (string entry in str.Split('|'))
		{
			string[] parts = entry.Split(',');
			float x, y, z;
			if (parts.Length == 3 && float.TryParse(parts[0], out x) && float.TryParse(parts[1], out y) && float.TryParse(parts[2], out z))
			{
				points.Add(new Vector3(x, y, z));
			}
		}
		return points;
	}

	/// <summary>
	/// "template,count|…" to props; an entry without two numbers is skipped.
	/// </summary>
	public static List<Props> Str2Props(string str)
	{
		List<Props> list = new List<Props>();
		if (string.IsNullOrEmpty(str))
			return list;
		foreach (string entry in str.Split('|'))
		{
			string[] parts = entry.Split(',');
			int iTemplate, iCount;
			if (parts.Length == 2 && int.TryParse(parts[0], out iTemplate) && int.TryParse(parts[1], out iCount))
			{
				Props prop = new Props();
				prop.iTempleteId = iTemplate;
				prop.iCurrStack = iCount;
				list.Add(prop);
			}
		}
		return list;
	}
}
