/*
 * Shared text styles and per-quality colour strings; each style array holds exactly one default
 * GUIStyle.
 */
using UnityEngine;

public static class CommonText
{
	/// <summary>
	/// Index 0 is the only entry, so callers must index [0].
	/// </summary>
	public static GUIStyle[] str18middleStyles = new GUIStyle[] { new GUIStyle() };
	public static GUIStyle[] str20middleStyles = new GUIStyle[] { new GUIStyle() };
	public static GUIStyle[] str22leftStyles = new GUIStyle[] { new GUIStyle() };
	public static GUIStyle[] str30middleStyles = new GUIStyle[] { new GUIStyle() };

	/// <summary>
	/// One colour per props quality.
	/// </summary>
	public static string[] strTextColors = new string[] { "#ffffff", "#3cff00", "#00a8ff", "#d200ff", "#ff9000", "#ffe400" };
}
