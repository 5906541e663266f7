/*
 * Thin wrappers that forward to Unity's GUI.Label and GUI.Button with the same rectangle, text and
 * style.
 */
using UnityEngine;

public static class MyGUI
{
	public static void Label(Rect position, string text, GUIStyle style, float scale = 1.0f)
	{
		GUI.Label(position, text, style);
	}

	public static bool Button(Rect position, string text, GUIStyle style)
	{
		return GUI.Button(position, text, style);
	}
}
