/*
 * Keeps gift pop-up tips loaded from a data file in static state, with per-tip show counts saved
 * in PlayerPrefs. LoadGiftTipDataFromDat loads the tips once and restores the counts only on the
 * same day. TriggerGift opens the first tip that matches the trigger type and parameter and passes
 * the checks. CheckTriggerGift runs the same search without opening, leaving OpenGiftGUI to do
 * that. SaveGiftTipState writes the counts back, and both searches are blocked while a guide runs
 * or when the channel check on ChooseFubenGUI fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
public class MyGiftTipManager
{
    /// <summary>
    /// Set after the first load attempt, even a failed one, so later loads return at once.
    /// </summary>
    public static  bool                      hadLoadAllData = false;
    static List<GiftTip> giftTipInfo = null;

    public delegate void  CloseGiftTip();

    /// <summary>
    /// Walks the tips in file order. The first matching tip that opens ends the search with true,
    /// and a matching tip that cannot open lets the search go on. For a matching tip with StoreId
    /// -1, parm is parsed as a scene id, and if the player's EuqipTotalScore is above that scene's
    /// GetSceneNeedFight value the whole call returns false.
    /// </summary>
    public static bool TriggerGift(string gui_name, GiftTip.ETrigger trigger,string parm, Scene clickScene = null, CloseGiftTip closeEvent = null)
    {
        if (Config.CHANNEL_ID == Config.CHANNEL_DX && !ChooseFubenGUI.IsFinishDxLBFuben)
        {
            return false;
        }
        if (Control.myGuideManager.IsGuiding)
        {
            return false;
        }
        if (giftTipInfo != null)
        {
            foreach (GiftTip giftTip in giftTipInfo)
            {
                if (giftTip.Trigger == null)
                    continue;
                if (giftTip.Trigger.Type == trigger && giftTip.Trigger.Fir_parm == parm)
                {
                    if (giftTip.StoreId == -1 && ChooseFubenGUI.GetSceneNeedFight(int.Parse(parm)) < PlayerManager.player.EuqipTotalScore)
                    {
                        return false;
                    }
                    if (DoOpenGiftGUI(gui_name, giftTip, clickScene, closeEvent))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same rules as TriggerGift, but it returns the tip instead of opening it and does not raise
    /// its count.
    /// </summary>
    public static GiftTip CheckTriggerGift(GiftTip.ETrigger trigger, string parm)
    {
        if (Config.CHANNEL_ID == Config.CHANNEL_DX && !ChooseFubenGUI.IsFinishDxLBFuben)
        {
            return null;
        }
        if (Control.myGuideManager.IsGuiding)
        {
            return null;
        }
        if (giftTipInfo != null)
        {
            foreach (GiftTip giftTip in giftTipInfo)
            {
                if (giftTip.Trigger == null)
                    continue;
                if (giftTip.Trigger.Type == trigger && giftTip.Trigger.Fir_parm == parm)
                {
                    if (giftTip.StoreId == -1 && ChooseFubenGUI.GetSceneNeedFight(int.Parse(parm)) < PlayerManager.player.EuqipTotalScore)
                    {
                        return null;
                    }
                    if (CanOpenGiftGUI(giftTip))
                    {
                        return giftTip;
                    }
                }
            }
        }
        return null;
    }


    /// <summary>
    /// Only tips shown at least once are written. For example, tip 3 shown twice and tip 8 shown
    /// once give "3,2|8,1".
    /// </summary>
    public static void SaveGiftTipState()
    {
        if (giftTipInfo == null)
            return;

        string new_tip_state = string.Empty;
        for (int i = 0; i < giftTipInfo.Count; ++i)
        {
            if (giftTipInfo[i].iCurrTime <= 0)
                continue;

            if (new_tip_state != string.Empty)
            {
                new_tip_state += "|";
            }
            new_tip_state += string.Format("{0},{1}", giftTipInfo[i].iTipId, giftTipInfo[i].iCurrTime);
        }
        PlayerPrefs.SetString(RecordId.GIFT_TIP_STATE, new_tip_state);
    }

    /// <summary>
    /// Record entries with fewer than two comma parts are skipped. A non-numeric part or a repeated
    /// tip id throws out of this method before the data file is read, and hadLoadAllData then stays
    /// false.
    /// </summary>
    public static void LoadGiftTipDataFromDat(bool sameDay)
    {
        if (hadLoadAllData)
            return;

        Dictionary<int, int> resumeRecord = new Dictionary<int, int>();
        // Counts are restored only when a saved record exists and sameDay is true.
        if (Control.isHadRecord && sameDay)
        {
            string record = PlayerPrefs.GetString(RecordId.GIFT_TIP_STATE);
            if (record != null && record != string.Empty)
            {
                string[] splits = record.Split('|');
                if (splits != null)
                {
                    for (int i = 0; i < splits.Length; ++i)
                    {
                        string[] tip_data = splits[i].Split(',');
                        if (tip_data == null || tip_data.Length < 2)
                        {
                            continue;
                        }
                        int tipId = int.Parse(tip_data[0]);
                        int iCurrTime = int.Parse(tip_data[1]);
                        resumeRecord.Add(tipId, iCurrTime);
                    }
                }
            }
        }

        FileIO io = new FileIO("ti_libao_tankuang.dat", true);
        if (io.CheckFile())
        {
            try
            {
                // The list is assigned before parsing, so after a read failure it keeps the tips
                // parsed so far.
                giftTipInfo = new List<GiftTip>();
                Int32 count = io.GetShort();
                Debuger.LogWarning("ti_libao_tankuang count =  " + count);
                for (int i = 0; i < count; ++i)
                {
                    GiftTip giftTip = new GiftTip();
                    giftTip.iTipId = io.GetInt();
                    //  0配置触发条件类型,1触发条件1参数
                    giftTip.ComputeTrigger(io.GetString());
                    //触发条件，达成，类型,触发条件1参数,触发条件2参数
                    giftTip.ComputeConditions(io.GetString());
                  
                    giftTip.InitTriggerGifts(io.GetString());
                    giftTip.show_type = io.GetByte();
                    giftTip.iMaxTime = io.GetShort();
                    if (resumeRecord.ContainsKey(giftTip.iTipId))
                    {
                        giftTip.iCurrTime = resumeRecord[giftTip.iTipId];
                    }
                    giftTipInfo.Add(giftTip);
                }
            }
            catch (Exception e)
            {
                Debuger.Log(e.ToString());
            }
        }
        io.Close();
        hadLoadAllData = true;
    }


    private static bool DoOpenGiftGUI(string gui_name, GiftTip giftTip, Scene clickScene = null, CloseGiftTip closeEvent = null)
    {
        // iMaxTime -1 means no limit. Otherwise the tip opens only while its count is below the
        // maximum, so a maximum of 2 allows showings at counts 0 and 1.
        if (giftTip.iMaxTime != -1 && giftTip.iMaxTime <= giftTip.iCurrTime)
        {
            return false;
        }
        if (!giftTip.MeetTheConditions() || !giftTip.ExistCanBuyGift())
        {
            return false;
        }
        giftTip.OpenGiftUI(gui_name, clickScene, closeEvent);
        // The count goes up after the UI opens and is only persisted when SaveGiftTipState runs.
        giftTip.iCurrTime++;
        return true;
    }

    /// <summary>
    /// Opens without the limit or condition checks, so it relies on CheckTriggerGift having
    /// returned this tip.
    /// </summary>
    public static void OpenGiftGUI(string gui_name, GiftTip giftTip, Scene clickScene = null, CloseGiftTip closeEvent=null)
    {
        if (giftTip == null)
            return;
        giftTip.OpenGiftUI(gui_name, clickScene, closeEvent);
        giftTip.iCurrTime++;
    }

    private static bool CanOpenGiftGUI(GiftTip giftTip)
    {
        if (giftTip.iMaxTime != -1 && giftTip.iMaxTime <= giftTip.iCurrTime)
        {
            return false;
        }
        if (!giftTip.MeetTheConditions() || !giftTip.ExistCanBuyGift())
        {
            return false;
        }
        return true;
    }
}
