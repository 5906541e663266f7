using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's own drawing helpers, among them the icons that fly from one place to another.
/// </summary>
public static class Graphics
{
	private class FlyIcon
	{
		public Rect dest;
		public Rect src;
		public Texture2D back;
		public Texture2D icon;
		public float fStartTime;
		public float fDelay;
		public float fFlyTime;
		public float fWaitTime;
		public float fScale;
	}

	private static List<FlyIcon> flyIcons = new List<FlyIcon>();

	public static void DrawTextureWithPixBorder(Rect position, Texture2D image, int border)
	{
		GUI.DrawTexture(position, image);
	}

	/// <summary>
	/// The icon waits for delay, flies from src to dest in flyTime while it grows to scale, then
	/// stays for waitTime.
	/// </summary>
	public static void AddIconReadyToFly(Rect dest, Rect src, Texture2D back, Texture2D icon, float delay, float flyTime, float waitTime, float scale)
	{
		flyIcons.Add(new FlyIcon { dest = dest, src = src, back = back, icon = icon, fStartTime = Time.time,
			fDelay = delay, fFlyTime = flyTime, fWaitTime = waitTime, fScale = scale });
	}

	public static void DrawFlyIcon()
	{
		flyIcons.RemoveAll(fly => Time.time - fly.fStartTime >= fly.fDelay + fly.fFlyTime + fly.fWaitTime);
		foreach (FlyIcon fly in flyIcons)
		{
			float t = Time.time - fly.fStartTime - fly.fDelay;
			if (t < 0)
				continue;
			float p = fly.fFlyTime > 0 ? Mathf.Min(1f, t / fly.fFlyTime) : 1f;
			float fScale = Mathf.Lerp(1f, fly.fScale, p);
			float fWidth = Mathf.Lerp(fly.src.width, fly.dest.width, p) * fScale;
			float fHeight = Mathf.Lerp(fly.src.height, fly.dest.height, p) * fScale;
			float fCenterX = Mathf.Lerp(fly.src.x + fly.src.width / 2, fly.dest.x + fly.dest.width / 2, p);
			float fCenterY = Mathf.Lerp(fly.src.y + fly.src.height / 2, fly.dest.y + fly.dest.height / 2, p);
			Rect position = new Rect(fCenterX - fWidth / 2, fCenterY - fHeight / 2, fWidth, fHeight);
			if (fly.back != null)
				GUI.DrawTexture(position, fly.back);
			GUI.DrawTexture(position, fly.icon);
		}
	}
}
