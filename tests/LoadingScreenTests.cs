/*
 * Checks the loading-screen tap box, the flying icon and the item toast by running frames against
 * item tables and reading the draws recorded by GUI. The tap box tally is read through
 * GetClickBoxAward. Once loading ends, the tally is back to zero and the same amount appears in
 * the toast.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LoadingScreenTests : GameTest
{
	/// <summary>
	/// Screen point of the tap box, passed as the mouse position for a frame.
	/// </summary>
	static readonly Vector2 box = new Vector2(100, 600);

	static int Tally()
	{
		// GetClickBoxAward fills the list, and the tally is the stack of its first prop, so an
		// empty award would throw here.
		List<Props> award = new List<Props>();
		ClickBoxGUI.Instance.GetClickBoxAward(ref award);
		return award[0].iCurrStack;
	}

	static GUIDraw Find(string text)
	{
		return GUI.draws.Find(draw => draw.text.Contains(text));
	}

	[Fact]
	public void TapOnTheBoxAddsToTheTallyOnceWhileOpenAndTheToastGetsIt()
	{
		new TableFile(1).Int(2).Str("Coin", "icon_coin").Byte(1).Str("coin_model").Save("ti_daoju.dat");
		// A fixed seed fixes the random amount one tap adds, 7 here.
		Random.InitState(1);
		Frames(1, box);
		Assert.Equal(7, Tally());
		Assert.NotNull(Find("+7"));
		// A second tap while the box is open adds nothing and draws the ClickBox/anc_dizi_p
		// texture instead.
		Frames(1, box);
		Assert.Equal(7, Tally());
		Assert.NotNull(Find("ClickBox/anc_dizi_p"));

		// After the remaining loading frames the game is playing, the tally is 0, no ClickBox draw
		// remains and the 7 coins show in the toast.
		Frames(6);
		Assert.Equal(Control.STATUS_PLAYING, Control.gameStatus);
		Assert.Equal(0, Tally());
		Assert.Null(Find("ClickBox"));
		Assert.NotNull(Find("Coin x7"));
	}

	[Fact]
	public void FlyIconWaitsFliesGrowsStaysAndGoes()
	{
		float fStart = Time.time;
		Graphics.AddIconReadyToFly(new Rect(200, 0, 40, 40), new Rect(0, 100, 40, 40), null, new Texture2D { name = "fly" }, 0.1f, 0.2f, 0.3f, 1.5f);
		string[] places = new string[4];
		// Null means no draw at that time. Worked: at 0.2 the draw is 95,45 with width 50, a
		// 50-wide rect centred on (120, 70), midway between the centres (220, 20) and (20, 120) of
		// the two 40-wide rects.
		float[] times = { 0.05f, 0.2f, 0.45f, 0.65f };
		for (int i = 0; i < times.Length; i++)
		{
			Time.time = fStart + times[i];
			GUI.BeginPass();
			Graphics.DrawFlyIcon();
			GUIDraw draw = Find("fly");
			places[i] = draw == null ? null : string.Format("{0:F0} {1:F0} {2:F0}", draw.rect.x, draw.rect.y, draw.rect.width);
		}
		Assert.Equal(new[] { null, "95 45 50", "190 -10 60", null }, places);
	}

	[Fact]
	public void ToastRunsEachPropThroughToItsClose()
	{
		new TableFile(2).Int(2).Str("Coin", "toast_coin").Byte(1).Str("").Int(4).Str("Gem", "toast_gem").Byte(4).Str("").Save("ti_daoju.dat");
		Frames(8);
		// Five coins and one gem, which the toast shows one after the other.
		GetPropsTipsGUI.Instance.SetShowProps(Utils.Str2Props("2,5|4,1"));

		List<string> shown = new List<string>();
		List<float> coinX = new List<float>();
		for (int i = 0; i < 60; i++)
		{
			Frames(1);
			GUIDraw label = Find("获得");
			if (label == null)
				break;
			// Takes the prop text between the last colour tag's '>' and the closing tag at the end
			// of the label.
			string text = Regex.Match(label.text, "([^>]+)</color>$").Groups[1].Value;
			if (shown.Count == 0 || shown[shown.Count - 1] != text)
				shown.Add(text);
			if (label.text.Contains("Coin"))
			{
				// The asserts below need these values to start right of 400, hit exactly 400 and
				// end left of it.
				coinX.Add(label.rect.x - 96);
				// While the coin shows, its icon has one user and the text uses colour 1 from its
				// row's byte; once the gem shows, the coin icon has no users left.
				Assert.Equal(1, Resource.iconUsers["toast_coin"]);
				Assert.Contains(CommonText.strTextColors[1], label.text);
			}
			else
			{
				Assert.False(Resource.iconUsers.ContainsKey("toast_coin"));
				Assert.Contains(CommonText.strTextColors[4], label.text);
				Assert.Equal("Icon/toast_gem", GUI.draws.FindLast(draw => draw.kind == "texture").text);
			}
		}
		Assert.Equal(new[] { "Coin x5", "Gem x1" }, shown);
		Assert.True(coinX[0] > 400 && coinX[0] < 1280);
		Assert.Contains(400f, coinX);
		Assert.True(coinX[coinX.Count - 1] < 400);
		Assert.Null(Find("获得"));
		Assert.False(GetPropsTipsGUI.Instance.GetGUIData().isShow);
	}
}
