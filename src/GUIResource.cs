using System;
using System.IO;
using UnityEngine;

/// <summary>
/// A window's layout, read from data/ui/NAME.txt: the first line "width height", then one line per
/// element "index x y width height [image]". ox and oy place the window: -1 centre, 0 left or top,
/// 1 right or bottom.
/// </summary>
public class GUIResource
{
	public float width;
	public float height;
	public float ox;
	public float oy;
	public Rect[] rects = new Rect[0];
	public Texture2D[] images = new Texture2D[0];

	public GUIResource(string name, bool packaged, int alignX, int alignY, bool scale)
	{
		string[] lines = File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "ui", name + ".txt"));
		string[] size = lines[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		width = float.Parse(size[0]);
		height = float.Parse(size[1]);
		for (int i = 1; i < lines.Length; i++)
		{
			string[] parts = lines[i].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length < 5)
				continue;
			int index = int.Parse(parts[0]);
			if (index >= rects.Length)
			{
				Array.Resize(ref rects, index + 1);
				Array.Resize(ref images, index + 1);
			}
			rects[index] = new Rect(float.Parse(parts[1]), float.Parse(parts[2]), float.Parse(parts[3]), float.Parse(parts[4]));
			if (parts.Length > 5)
				images[index] = (Texture2D)Resource.LoadUI(parts[5], typeof(Texture2D));
		}
		ox = Place(alignX, Screen.width, width);
		oy = Place(alignY, Screen.height, height);
	}

	private static float Place(int align, float screen, float size)
	{
		return align == -1 ? (screen - size) / 2 : (align == 1 ? screen - size : 0);
	}

	public void Free()
	{
		images = null;
	}
}
