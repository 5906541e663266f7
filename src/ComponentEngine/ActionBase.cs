/*
 * Declares the action kinds as single bits and the base class that every action extends. Because
 * each ActionEnum value is a distinct bit, kinds can be OR-ed into the masks that subclasses store
 * in metainfo. ActionBase holds the acting unit, an id, frame numbers and two fork ids. It offers
 * empty virtual Start, Squeeze and Finish hooks for subclasses to override.
 */
namespace ComponentEngine
{
    public class ActionEnum
    {
        public static uint kActionMove = 1 << 0;	//移动
        public static uint kActionTravel = 1 << 1;	//瞬森寄移动
        public static uint kActionCombat = 1 << 2;	//前摇战斗（有锁定朝向到无锁定朝向则前摇作废）
        public static uint kActionAgileCombat = 1 << 3;	//灵巧战斗（只有硬直）
        public static uint kActionChat = 1 << 4;	//聊天
        public static uint kActionJump = 1 << 5;	//闪现
        public static uint kActionWeakFixedShift = 1 << 6;	//弱位移
        public static uint kActionCombatStandby = 1 << 7;	//战斗准备
    }


    public class ActionBase
    {

        public YarnMeta metainfo;
        public int iRefid;                          // unique action id 
        public DomeUnitCore actor;
        /// <summary>
        /// CombatStandbyAction derives iExpectedFrameno from iBeginFrameno, while TravelAction sets
        /// both iEndFrameno and iExpectedFrameno to the frame it finishes on.
        /// </summary>
        public uint iEndFrameno;
        public uint iBeginFrameno;
        public uint iExpectedFrameno;

        public int expectedForkid;
        public int updatingForkid;

        public virtual void Start(DomeSceneCore scene, uint now)
        {

        }


        //产生压制时的数据清理
        public virtual void Squeeze(DomeSceneCore scene, uint now, bool delayed)
        {

        }

        //正常结束的结算数据；有可能没有相应的压制，因此这里有一部分数据出不来
        //!注意，结算不要保存Manager里的内容，因为指令还有可能调整
        public virtual void Finish(DomeSceneCore scene, uint now, bool delayed)
        {

        }
    }

}
