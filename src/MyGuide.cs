/*
 * Holds one guide's parsed data and turns its text fields into objects. ComputeSteps builds the
 * step list, ComputeTrigger builds the trigger, and ComputeConditions builds the condition list,
 * which MeetTheConditions checks as a whole.
 */
using System.Collections.Generic;

/// <summary>
/// One tutorial guide of ti_yindao.dat: its trigger, conditions, steps and counts.
/// </summary>
public class MyGuide
{
	public enum ETrigger
	{
		EEnterScene = 1,
	}

	public class TriggerInfo
	{
		public ETrigger Type;
		public string Fir_parm;
	}

	public int iGuideId;
	public TriggerInfo Trigger;
	public List<Condition> conditions = new List<Condition>();
	public byte iCounterFlag;
	public int iMaxTime;
	public int iCurrTime;
	public List<BaseGuideStep> AllSteps = new List<BaseGuideStep>();

	/// <summary>
	/// Steps split by "|": "1,startDelay,endDelay,x,y,width,height,text" points at an area of the
	/// screen, "2,startDelay,endDelay,guiId,text" waits for a window to close.
	/// </summary>
	public void ComputeSteps(string str, string name)
	{
		// Clearing first means a second call replaces the steps instead of adding to them.
		AllSteps.Clear();
		if (string.IsNullOrEmpty(str))
			return;
		foreach (string entry in str.Split('|'))
		{
			string[] parts = entry.Split(',');
			// Both delays are parsed before the type is checked, so every entry needs at least
			// three fields, and an entry of an unknown type is parsed and then dropped.
			float fStartDelay = float.Parse(parts[1]);
			float fEndDelay = float.Parse(parts[2]);
			if (parts[0] == "1")
			{
				// For example, "1,0,2,100,50,80,40,Tap here" points at x 100, y 50, 80 wide and 40
				// high, and shows "Tap here".
				UnityEngine.Rect area = new UnityEngine.Rect(float.Parse(parts[3]), float.Parse(parts[4]), float.Parse(parts[5]), float.Parse(parts[6]));
				AllSteps.Add(new BaseGuideStep(fStartDelay, fEndDelay, area, parts[7]));
			}
			else if (parts[0] == "2")
			{
				// A type 2 step covers the whole screen and finishes when the window whose id is
				// parts[3] closes.
				AllSteps.Add(new OpenUIGuideStep(fStartDelay, fEndDelay, int.Parse(parts[3]), parts[4]));
			}
		}
	}

	public void ComputeTrigger(string str)
	{
		// An empty string leaves Trigger null, so the guide has no trigger.
		if (string.IsNullOrEmpty(str))
			return;
		string[] parts = str.Split(',');
		Trigger = new TriggerInfo();
		Trigger.Type = (ETrigger)int.Parse(parts[0]);
		// A trigger without a parameter gets an empty Fir_parm, not null.
		Trigger.Fir_parm = parts.Length > 1 ? parts[1] : string.Empty;
	}

	public void ComputeConditions(string str)
	{
		conditions = Condition.Compute(str);
	}

	public bool MeetTheConditions()
	{
		return Condition.MeetAll(conditions);
	}
}
