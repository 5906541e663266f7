using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the game's art through the engine; icons count their users until freed.
/// </summary>
public static class Resource
{
	public const string EFFECT_DIR = "Effect/";

	private static Dictionary<string, Texture2D> icons = new Dictionary<string, Texture2D>();
	public static Dictionary<string, int> iconUsers = new Dictionary<string, int>();

	/// <summary>
	/// A resource is named by its id.
	/// </summary>
	public static string GetResourceName(int id)
	{
		return id.ToString();
	}

	public static UnityEngine.Object LoadUI(string path, Type type)
	{
		return Resources.Load("UI/" + path, type);
	}

	public static Texture2D GetIcon(string name, int width = 0, int height = 0)
	{
		int iUsers;
		iconUsers.TryGetValue(name, out iUsers);
		iconUsers[name] = iUsers + 1;
		if (!icons.ContainsKey(name))
		{
			icons[name] = (Texture2D)Resources.Load("Icon/" + name, typeof(Texture2D));
		}
		return icons[name];
	}

	public static void FreeIcon(string name)
	{
		int iUsers;
		if (!iconUsers.TryGetValue(name, out iUsers))
			return;
		if (iUsers > 1)
		{
			iconUsers[name] = iUsers - 1;
		}
		else
		{
			iconUsers.Remove(name);
			icons.Remove(name);
		}
	}
}
