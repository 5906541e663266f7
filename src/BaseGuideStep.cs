using UnityEngine;

/// <summary>
/// A guide step that masks the screen but its area and shows its text. A UI event passes only
/// when the touch is inside the area, which finishes the step. Delays are in seconds.
/// </summary>
public class BaseGuideStep
{
	protected float fStartDelay;
	protected float fEndDelay;
	protected Rect area;
	protected string strText;
	protected GUIResource guideRes;
	private float fStartTime;
	private float fFinishTime;

	public bool isStartDelay;
	public bool isEndDelay;
	public bool isStart;
	public bool isFinish;
	public bool isMoveAllowed;

	public BaseGuideStep(float startDelay, float endDelay, Rect area, string text)
	{
		fStartDelay = startDelay;
		fEndDelay = endDelay;
		this.area = area;
		strText = text;
	}

	public GuideEvent Start(GUIResource res)
	{
		guideRes = res;
		fStartTime = Time.time;
		isFinish = false;
		isEndDelay = false;
		isStartDelay = fStartDelay > 0;
		isStart = !isStartDelay;
		return GuideEvent.ENone;
	}

	public GuideEvent IsStart(GUIResource res)
	{
		if (Time.time - fStartTime >= fStartDelay)
		{
			isStartDelay = false;
			isStart = true;
		}
		return GuideEvent.ENone;
	}

	public GuideEvent IsFinish()
	{
		if (Time.time - fFinishTime < fEndDelay)
			return GuideEvent.ENone;
		isEndDelay = false;
		return GuideEvent.EFinish;
	}

	/// <summary>
	/// The step is done: the end delay runs, then the step finishes.
	/// </summary>
	protected GuideEvent Finish()
	{
		isEndDelay = true;
		fFinishTime = Time.time;
		return IsFinish();
	}

	public GuideEvent Action(GUIResource res)
	{
		return GuideEvent.ENone;
	}

	public virtual void DrawMarskWindow()
	{
		Texture2D mask = guideRes.images[1];
		GUI.DrawTexture(new Rect(0, 0, Screen.width, area.y), mask);
		GUI.DrawTexture(new Rect(0, area.y + area.height, Screen.width, Screen.height - area.y - area.height), mask);
		GUI.DrawTexture(new Rect(0, area.y, area.x, area.height), mask);
		GUI.DrawTexture(new Rect(area.x + area.width, area.y, Screen.width - area.x - area.width, area.height), mask);
	}

	public GuideEvent Draw(GUIResource res)
	{
		GUI.BeginGroup(new Rect(res.ox, res.oy, res.width, res.height));
		GUI.DrawTexture(res.rects[2], res.images[2]);
		MyGUI.Label(res.rects[3], strText, CommonText.str22leftStyles[0]);
		GUI.EndGroup();
		return GuideEvent.ENone;
	}

	public virtual GuideEvent IsTouchRightArea(ref bool trigger)
	{
		trigger = area.Contains(Event.current.mousePosition);
		return trigger ? Finish() : GuideEvent.ENone;
	}
}
