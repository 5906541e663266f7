/*
 * Draws a tappable box at the bottom of the screen during the loading and install stages, and
 * tallies coins the player collects by tapping it. A tap reaches GUIEvent, which opens the box,
 * stamps the time and calls RandomIcon. RandomIcon either adds 1 to 9 coins to iGetMoney and shows
 * "+n", or loads a face picture, then queues the picture to fly between two layout rects. Draw
 * closes the box and clears the text once the fly and wait time has passed, so a new tap counts
 * again. The tally stays in iGetMoney until FreeData, and GetClickBoxAward turns it into one prop
 * entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClickBoxGUI
{
    /// <summary>
    /// Values index guiRes.rects and guiRes.images, so each must match the layout loaded for
    /// "ClickBoxGUI".
    /// </summary>
    enum BindID
    {
        RECT_ICON = 1,
        SrcFlyIcon = 2,
        anc_duihua_t = 3,
        anc_duihuakuang_p = 6,
        TIP_LABEL = 8,
        anc_dizi_p = 32,
        anc_dizi1_p = 70
    }

    enum EventType
    {
        OpenBox = 0
    }

    GUIResource guiRes;
    GuiData gdata;

    bool isBoxOpen = false;
    /// <summary>
    /// Together with fArriveWaitTime this gives the 0.5 second window in which the box stays open
    /// after a tap; both are also handed to the fly animation.
    /// </summary>
    float fFlyTime = 0.2f;
    float fStoreTime;
    float fArriveWaitTime = 0.3f;

    string strChat = string.Empty;
    string strTips = S._("呦~点我，点我!");

    string[] aStrFaceChats = new string[]
    {
        S._("呦呦~"),
        S._("来打我呀！"),
        S._("来追我呀！"),
        S._("嘿嘿嘿"),
        S._("来呀~"),
        S._("爱我~"),
        S._("气死你~"),
        S._("哈哈哈"),
        S._("不错哦~"),
        S._("破手机~"),
        S._("好腻害~"),
        "Hello World~",
        S._("你不懂~"),
        S._("缺心眼儿~"),
        S._("可爱的小尸兵~"),
        S._("打倒土豪！"),
        S._("五毛党"),
        S._("策划是SB"),
        S._("程序是SB"),
        S._("美术是SB"),
        S._("我是SB"),
        S._("来打我呀！"),
        S._("好牛B的样子"),
        S._("放学别走~"),
        S._("点你妹儿"),
        S._("我在装逼"),
        S._("斯...斯国一"),
        S._("什么鬼！"),
        S._("憋说话~吻我"),
        S._("能骗到我？"),
        S._("猴赛雷！"),
        S._("炖母鸡~"),
        S._("我要打八杆"),
        S._("萌萌哒"),
        S._("整个人都不好了"),
        S._("画面太美不敢看"),
        S._("现在问题来了"),
        S._("只想安静地做个美男子"),
        S._("你家里人知道吗?"),
        S._("挖掘机技术哪家强"),
        S._("蛮拼的"),
        S._("一百块钱都不给我"),
        S._("然并卵"),
        S._("城会玩"),
        S._("上交给国家"),
        S._("小伙伴们都惊呆了~"),
        S._("感觉不会再爱了"),
        S._("不明觉厉"),
        S._("火钳刘明"),
        S._("人艰不拆"),
        S._("喜大普奔"),
        S._("累觉不爱"),
        S._("我选择狗带~"),
       	S._("怪我咯"),
        S._("吓死宝宝了！")
    };
    string[] aStrMoneyChats = new string[]
    {
        S._("发财了~"),
        S._("我要当土豪~"),
        S._("喔~斯国一"),
        S._("求包养~"),
        S._("拿去花~"),
        S._("咱有钱"),
        S._("今晚跟我睡"),
        S._("铜钱也是钱"),
        S._("有钱任性")
    };
    string[] aStrMoneyNames = new string[]
    {
        "ui_zjm_tongqian"
    };

    int iMaxFaceBianHao = 5;
    int iMoneyQuanZhi = 70;
    /// <summary>
    /// One counter per entry in aStrMoneyNames; RandomIcon adds to the slot picked from that array,
    /// so the two lengths must agree.
    /// </summary>
    int[] iGetMoney;
    /// <summary>
    /// Only its length is used, to size iGetMoney, so Init and FreeData both yield a single zeroed
    /// counter.
    /// </summary>
    static int[] defaultGetMoney = new int[] { 0 };

    /// <summary>
    /// 单例
    /// </summary>
    static ClickBoxGUI instance = null;
    public static ClickBoxGUI Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClickBoxGUI();
            }
            return instance;
        }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public ClickBoxGUI()
    {
        Init();
    }

    /// <summary>
    ///  实例化一次
    /// </summary>
    public void Init()
    {
        gdata = new GuiData();
        gdata.isShow = false;
        gdata.id = 0;

        this.guiRes = new GUIResource("ClickBoxGUI", true, 0, 0, false);
        gdata.x = guiRes.ox;
        gdata.y = guiRes.oy;
        gdata.width = guiRes.width;
        gdata.height = guiRes.height;

        // Starts the timer so the first Draw has a reference point; isBoxOpen is still false, so
        // nothing closes.
        fStoreTime = Time.time;

        iGetMoney = new int[defaultGetMoney.Length];
    }

    /// <summary>
    /// 将盒子中的奖励加到包裹中
    /// </summary>
    public void GetClickBoxAward(ref List<Props> list)
    {
        // The list is emptied first, so the caller gets exactly one entry: the coin total so far,
        // with template id 2. The total is not reset here; FreeData does that.
        list.Clear();
        Props moneyProp = new Props();
        moneyProp.iTempleteId = 2;
        moneyProp.iCurrStack = iGetMoney[0];
        list.Add(moneyProp);
    }

    /// <summary>
    /// 奖励数据置0
    /// </summary>
    public void FreeData()
    {
        iGetMoney = new int[defaultGetMoney.Length];
    }

    /// <summary>
    /// 界面释放
    /// </summary>
    public void Free()
    {
        if (guiRes != null)
        {
            guiRes.Free();
            guiRes = null;
        }
        gdata = null;
    }

    /// <summary>
    /// 界面管理数据的更新
    /// </summary>
    public void Update()
    {
    }

    /// <summary>
    /// 界面绘制
    /// </summary>
    public void Draw()
    {
        if (!Control.isHadBeginGame)
        {
            return;
        }

        // 读资源阶段 和 安装阶段 的绘制
        if (Control.gameStatus != Control.STATUS_LOADING_DATA && Control.gameStatus != Control.STATUS_INSTALL)
        {
            return;
        }

        // 判断对话时间
        if (Time.time - fStoreTime >= fFlyTime + fArriveWaitTime)
        {
            if (isBoxOpen)
            {
                strChat = string.Empty;
                isBoxOpen = false;
            }
        }

        // The group hugs the bottom edge: with a 720 px screen and a 200 px layout it starts at y
        // 520, and all rects below are relative to it.
        GUI.BeginGroup(new Rect(0f, Screen.height - gdata.height, gdata.width, gdata.height));

        if (isBoxOpen)
        {
            GUI.DrawTexture(guiRes.rects[(int)BindID.anc_dizi_p], guiRes.images[(int)BindID.anc_dizi_p]);
        }
        else
        {
            GUI.DrawTexture(guiRes.rects[(int)BindID.anc_dizi1_p], guiRes.images[(int)BindID.anc_dizi1_p]);
        }

        Graphics.DrawTextureWithPixBorder(guiRes.rects[(int)BindID.anc_duihuakuang_p],
            guiRes.images[(int)BindID.anc_duihuakuang_p], 14);

        MyGUI.Label(guiRes.rects[(int)BindID.TIP_LABEL], strTips, CommonText.str20middleStyles[0]);


        // The invisible button reuses the closed-box picture's rect, so the hit area equals that
        // picture.
        if (GUI.Button(guiRes.rects[(int)BindID.anc_dizi1_p], string.Empty, GUIStyle.none))
        {
            GUIEvent((int)EventType.OpenBox);
        }

        // 绘制 对话内容
        MyGUI.Label(guiRes.rects[(int)BindID.anc_duihua_t], strChat, CommonText.str18middleStyles[0]);

        Graphics.DrawFlyIcon();

        GUI.EndGroup();
    }

    /// <summary>
    /// 界面按钮事件
    /// </summary>
    public void GUIEvent(int eventType)
    {
        if (eventType == (int)EventType.OpenBox)
        {
            // Taps while the box is open are ignored, which caps rewards at one per 0.5 second
            // window.
            if (!isBoxOpen)
            {
                Control.audioManager.PlaySound("yx_ui_dianji");
                isBoxOpen = true;
                fStoreTime = Time.time;
                RandomIcon();

            }
        }
    }
    /// <summary>
    /// 显示随机的图片
    /// </summary>
    void RandomIcon()
    {
        // Range with ints excludes the top, so this gives 1 to 100 and values up to iMoneyQuanZhi
        // (70) pick coins, about 70 percent of taps.
        int iRateShow = UnityEngine.Random.Range(1, 101);
        Texture2D tex = null;
        // 显示钱币
        if (iRateShow <= iMoneyQuanZhi)
        {
            // 随机钱的类型
            int iMoneyindex = UnityEngine.Random.Range(0, aStrMoneyNames.Length);
            tex = CommonTexture2.EconomicIcon[2];

            int iChatindex = UnityEngine.Random.Range(0, aStrMoneyChats.Length);

            // Gives 1 to 9 coins; a roll of 4 adds 4 to the tally and shows "+4".
            int iMoneyCount = UnityEngine.Random.Range(1, 10);
            iGetMoney[iMoneyindex] += iMoneyCount;
            strChat = string.Format("+{0}", iMoneyCount);
        }
        // 显示随机的笑脸图片
        else
        {
            // With iMaxFaceBianHao at 5 this yields 1 to 4, loaded as "Face/01" to "Face/04"; the
            // else path is only reached if the maximum is raised above 10.
            int iBianhao = UnityEngine.Random.Range(1, iMaxFaceBianHao);
            if (iBianhao < 10)
            {
                tex = (Texture2D)Resource.LoadUI("Face/0" + iBianhao, typeof(Texture2D));
            }
            else
            {
                tex = (Texture2D)Resource.LoadUI("Face/" + iBianhao, typeof(Texture2D));
            }


            int iChatindex = UnityEngine.Random.Range(0, aStrFaceChats.Length);
            // Face results clear the text, so only coin results show a number.
            strChat = string.Empty;
        }

        // The icon flies from the SrcFlyIcon rect to the RECT_ICON rect using the same fly and
        // wait times that Draw uses to close the box.
        Graphics.AddIconReadyToFly(guiRes.rects[(int)BindID.RECT_ICON], guiRes.rects[(int)BindID.SrcFlyIcon],
            null, tex, 0.1f, fFlyTime, fArriveWaitTime, 1.3f);
    }


    /// <summary>
    /// 设置焦点
    /// </summary>
    public void SetFoucs(bool ok)
    {

    }

    /// <summary>
    /// 当前点击哪个按钮
    /// </summary>
    public int CurrentClickButton()
    {
        // Returns the OpenBox event id.
        return (int)EventType.OpenBox;
    }

    /// <summary>
    /// 指示UI，给除了当前UI之外的UI调用
    /// </summary>
    public void DrawHintBox(Rect targetposition, bool showme, HintType type)
    {

    }
}
