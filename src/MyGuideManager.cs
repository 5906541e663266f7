/*
 * Runs guides loaded from a data file, each a list of steps played in order while Control.Pause is
 * raised. TriggerGuide picks a matching guide, and DoGuide copies its steps and enters story mode.
 * Update, Draw, CheckUiClose and CanTriggerUiEvent each get a GuideEvent from the current step and
 * pass it to DoGuideEvent. On EFinish it moves to the next non-null step, and on EExit it ends the
 * guide. isDoingStroy is static, so IsGuiding, which MyGiftTipManager also checks, reflects any
 * running guide.
 */
using System;
using System.Collections.Generic;
using ComponentEngine;
using UnityEngine;


public class MyGuideManager
{
    /// <summary>
    /// Set after the first load attempt, even a failed one, so later loads return at once.
    /// </summary>
    public static bool hadLoadAllGuideData = false;
    private BaseGuideStep       currStep;
    /// <summary>
    /// Filled by the current step's IsTouchRightArea and returned by CanTriggerUiEvent.
    /// </summary>
    private bool                currStepTrigerUiEvent = false;
    private GuideEvent          currGuideEvent;
    private List<BaseGuideStep> currAllSteps;
    private static bool         isDoingStroy = false;
    private int                 iStroyIndex = 0;
    private GUIResource         guideRes;
    public delegate void        FinishGuide();
    /// <summary>
    /// Callback of the running guide. TriggerGuide sets it just before trying DoGuide and clears it
    /// again if the guide does not start. ExitStroyMode clears it before invoking it, so a callback
    /// set during that invocation survives.
    /// </summary>
    public static FinishGuide   OnFinishGuide = null;
    public const float UI_GUIDE_DURATION = 5.0f;
    private MyGuide      currGuide;
    private int          iCurrGuide=0;
    //   key     iCodeId       
    static Dictionary<int, MyGuide>  guideInfo = null;
   
    public bool IsGuiding
    {
        get { return isDoingStroy; }
    }

	public MyGuideManager()
	{
        
	}

    public void FreeData()
    {
        isDoingStroy = false;
    }

    /// <summary>
    /// Writes every loaded guide as "id,count" pairs joined by "|", including guides with a count
    /// of 0.
    /// </summary>
    public static void SaveGuideState()
    {
        if (guideInfo == null||guideInfo.Count<1)
            return;

        string new_guide_state = string.Empty;
        foreach (var item in guideInfo)
        {
            if (new_guide_state != string.Empty)
            {
                new_guide_state += "|";
            }
            new_guide_state += string.Format("{0},{1}", item.Key,item.Value.iCurrTime);
        }
        PlayerPrefs.SetString(RecordId.GUIDE_STATE, new_guide_state);
    }

    /// <summary>
    /// An EEnterScene guide whose first parameter is "-1" matches any scene except
    /// ChooseFubenGUI.iMainScene. Every other guide needs its first parameter to equal parm
    /// exactly. The first matching guide that starts wins, and nothing runs while a guide is active
    /// or guides are disabled.
    /// </summary>
    public bool TriggerGuide(MyGuide.ETrigger trigger, string parm, FinishGuide finish=null)
    {
        if (isDoingStroy||!Config.EnableGuide)
        {
            return false;
        }
        if (guideInfo != null)
        {
            foreach (MyGuide myGuide in guideInfo.Values)
            {
                if (myGuide.Trigger == null)
                    continue;
                if (myGuide.Trigger.Type == trigger)
                {
                    if (trigger == MyGuide.ETrigger.EEnterScene)
                    {
                        if (myGuide.Trigger.Fir_parm == "-1")
                        {
                            if (SceneManager.sceneCore.iBaseId == ChooseFubenGUI.iMainScene)
                            {
                                continue;
                            }
                        }
                        else if (myGuide.Trigger.Fir_parm != parm)
                        {
                            continue;
                        }
                    }
                    else if (myGuide.Trigger.Fir_parm != parm)
                    {
                        continue;
                    }
                    
                    OnFinishGuide = finish; 
                    if (DoGuide(myGuide))
                    {
                        return true;
                    }
                    OnFinishGuide = null;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// A repeated id or a non-numeric value in the saved record throws before the data file is
    /// read. For duplicate guide ids in the data file, the later record replaces the earlier one.
    /// </summary>
    public  void LoadGuideDataFromDat(bool sameday)
    {
        if (hadLoadAllGuideData)
            return;

        Dictionary<int,int> resumeRecord = new Dictionary<int,int>();
        if (Control.isHadRecord)
        {
            string record = PlayerPrefs.GetString(RecordId.GUIDE_STATE);
            if (record != null && record != string.Empty)
            {
                string[] splits = record.Split('|');
                if (splits != null)
                {
                    for (int i = 0; i < splits.Length; i++)
                    {
                        string[] guide_data = splits[i].Split(',');
                        if (guide_data == null || guide_data.Length<2)
                        {
                            continue;
                        }
                        int iCodeId = int.Parse(guide_data[0]);
                        int iCurrTime = int.Parse(guide_data[1]);
                        resumeRecord.Add(iCodeId, iCurrTime);
                    }
                }
            }
        }
        

        FileIO io = new FileIO("ti_yindao.dat", true);
        if (io.CheckFile())
        {
            try
            {
                guideInfo = new Dictionary<int, MyGuide>();
                Int32 count = io.GetShort();
                Debuger.LogWarning("ti_yindao count =  "+count);
                for (int i = 0; i < count; i++)
                {
                    MyGuide guide = new MyGuide();
                    guide.iGuideId = io.GetInt();
                    guide.ComputeSteps(io.GetString(), string.Format(S._("引导:{0}"), guide.iGuideId.ToString()));
                    guide.ComputeTrigger(io.GetString());
                    guide.ComputeConditions(io.GetString());
                    guide.iCounterFlag = io.GetByte();
                    guide.iMaxTime = io.GetShort();
                    guide.iCurrTime = 0;
                    if (resumeRecord.ContainsKey(guide.iGuideId))
                    {
                        // Counts for guides with iCounterFlag 1 are restored only on the same day,
                        // while other guides are restored regardless. For example, flag 1 on a new
                        // day starts at 0.
                        if (guide.iCounterFlag != 1 || sameday)
                        {
                            guide.iCurrTime = resumeRecord[guide.iGuideId];                            
                        }
                    }
                    if (guideInfo.ContainsKey(guide.iGuideId))
                    {
                        guideInfo[guide.iGuideId] = guide;
                    }
                    else
                    {
                        guideInfo.Add(guide.iGuideId, guide);
                    }
                }
            }
            catch (Exception e)
            {
                Debuger.Log(e.ToString());
            }
        }
        io.Close();
        hadLoadAllGuideData = true;
    }

    public bool DoGuide(MyGuide guide)
    {
        // iMaxTime -1 means no limit. Otherwise the guide runs only while its count is below the
        // maximum.
        if (guide.iMaxTime!=-1 && guide.iMaxTime <= guide.iCurrTime)
        {
            return false;
        }
        if (!guide.MeetTheConditions())
        {
            return false;
        }
        // The GUI resource is created on the first guide that starts and is reused after that.
        if (guideRes == null)
        {
            guideRes = new GUIResource("GuideGUI", true, -1, -1, false);
        }
        currGuide = guide;
        // The steps are copied, so the Clear in ExitStroyMode empties only this copy and not the
        // guide's own list.
        currAllSteps = new List<BaseGuideStep>();
        if (currGuide.AllSteps != null)
        {
            foreach (BaseGuideStep step in currGuide.AllSteps)
            {
                currAllSteps.Add(step); 
            }
        }
        InitToStroyMode();
        return true;
    }

    public bool DoGuide(int iGuideId)
    {
        if (!Config.EnableGuide)
        {
            return false;
        }
        if (guideInfo.ContainsKey(iGuideId))
        {
           return  DoGuide(guideInfo[iGuideId]);
        }
        return false;
        
    }

    //启动剧情引导
    private void InitToStroyMode()
    {
        Debuger.LogError(" -----------InitToStroyMode----------  "+ currGuide.iGuideId);
        Statistics.OnMission(1, string.Format("引导:{0}", currGuide.iGuideId), string.Empty);
        isDoingStroy = true;
        iStroyIndex = 0;
        // Every start raises the pause counter once and ExitStroyMode lowers it once, so each
        // start has to be paired with exactly one exit.
        Control.Pause++;
        DisplayStroy();
    }

    //退出剧情模式
    public void ExitStroyMode()
    {
        Statistics.OnMission(2, string.Format("引导:{0}", currGuide.iGuideId), string.Empty);
        isDoingStroy = false;
        currAllSteps.Clear();
        currGuide.iCurrTime++;
        currGuide = null;
        if (OnFinishGuide != null)
        {
            FinishGuide finish = OnFinishGuide;
            OnFinishGuide = null;
            finish();
        }
        Debuger.Log("============完成引导");
        Control.Pause--;
    }

    public void Update()
    {
        if (!isDoingStroy)
        {
            return;
        }

        // A step in its start delay polls IsStart, a step in its end delay polls IsFinish, and
        // otherwise the step's Action runs. The result is handled in the same frame.
        if (currStep.isStartDelay)
        {
            currGuideEvent = currStep.IsStart(guideRes);
        }
        else if (currStep.isEndDelay)
        {
            currGuideEvent = currStep.IsFinish();
        }
        else
        {
            currGuideEvent = currStep.Action(guideRes);
        }
		
		DoGuideEvent ();
    }

    public void Draw()
    {
        if (!isDoingStroy)
        {
            return;
        }
        // Nothing is drawn while the step is in a start or end delay.
        if (currStep.isStartDelay || currStep.isEndDelay)
        {
            return;
        }
        currStep.DrawMarskWindow();
        currGuideEvent = currStep.Draw(guideRes);
        DoGuideEvent();
    }

    public void CheckUiClose(int gui)
    {
        if (!isDoingStroy)
        {
			return;
		}
		if (currStep == null)
        {
            return;
        }
        if (currStep is OpenUIGuideStep)
        {
            currGuideEvent = ((OpenUIGuideStep)currStep).CheckUiClose(gui);
            DoGuideEvent();
        }
    }

	public void DoGuideEvent()
    {
        switch (currGuideEvent)
        {
            case GuideEvent.EFinish:
                FinishCurrSubStep();
                break;
          
            case GuideEvent.EExit:
                   ExitStroyMode();
                break;
        }
    }

    //执行剧情
    private void DisplayStroy()
    {
        // Null steps are skipped. Once the index passes the end the guide exits, so a guide with
        // no steps ends inside DoGuide, raising its count and running its callback.
        while (currAllSteps.Count > iStroyIndex)
        {
            currStep = currAllSteps[iStroyIndex];
            if (currStep == null)
            {
                iStroyIndex++;
            }
            else
            {
                DoStep(currStep);
                return;
            }
        }
        ExitStroyMode();
    }

    /// <summary>
    /// Returns true when no guide or step is active, or for a touch move that the step allows.
    /// Returns false until the step has started. Otherwise the step decides whether the touch hit
    /// its area and may finish or exit the guide as a side effect.
    /// </summary>
    public bool CanTriggerUiEvent(bool touch_move = false)
    {
        if (!isDoingStroy)
        {
            return true;
        }
        if (currStep == null)
        {
            return true;
        }
        if (touch_move&&currStep.isMoveAllowed)
        {
            return true;
        }
        if (!currStep.isStart)
        {
            return false;
        }
        currGuideEvent = currStep.IsTouchRightArea(ref currStepTrigerUiEvent);
        DoGuideEvent();
        return currStepTrigerUiEvent;
    }

    //执行step
    private void DoStep(BaseGuideStep step)
    {
        if (step == null)
        {
            return;
        }
        currGuideEvent = step.Start(guideRes);
        DoGuideEvent();
    }

    //完成当前step
    public void FinishCurrSubStep()
    {
        // Marks the step finished and advances the index. DisplayStroy then starts the next step
        // or exits the guide.
        currStep.isFinish = true;
        iStroyIndex++;

        DisplayStroy();
    }
}
