using UnityEngine;

/// <summary>
/// A guide step that shows its text, lets every event and move through, and finishes when the
/// window it waits for closes.
/// </summary>
public class OpenUIGuideStep : BaseGuideStep
{
	private int iGuiId;

	public OpenUIGuideStep(float startDelay, float endDelay, int guiId, string text)
		: base(startDelay, endDelay, new Rect(0, 0, Screen.width, Screen.height), text)
	{
		iGuiId = guiId;
		isMoveAllowed = true;
	}

	public override void DrawMarskWindow()
	{
	}

	public override GuideEvent IsTouchRightArea(ref bool trigger)
	{
		trigger = true;
		return GuideEvent.ENone;
	}

	public GuideEvent CheckUiClose(int gui)
	{
		return gui == iGuiId ? Finish() : GuideEvent.ENone;
	}
}
