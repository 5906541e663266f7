/*
 * Loads numbered UI textures once at class load, at the path plus each index from 0 to count-1.
 */
using UnityEngine;

public static class CommonTexture2
{
	public static Texture2D[] EconomicIcon = Load("Common/EconomicIcon", 3);
	/// <summary>
	/// Sized from the colour list, so each props quality gets its own background square.
	/// </summary>
	public static Texture2D[] PropsColorBGSquare = Load("Common/PropsColorBGSquare", CommonText.strTextColors.Length);

	private static Texture2D[] Load(string path, int count)
	{
		Texture2D[] textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
		{
			textures[i] = (Texture2D)Resource.LoadUI(path + i, typeof(Texture2D));
		}
		return textures;
	}
}
