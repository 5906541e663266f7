/*
 * Shared button styles, each a default GUIStyle created once at class load.
 */
using UnityEngine;

public static class CommonStyle
{
	public static GUIStyle bigGreenSquareBtnStyle = new GUIStyle();
	public static GUIStyle closeBtnStyle = new GUIStyle();
}
