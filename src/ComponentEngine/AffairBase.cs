/*
 * Declares the affair kinds as single bits and the base class for affairs, which has the same
 * fields and empty virtual Start, Squeeze and Finish hooks as ActionBase. AffairEnum starts again
 * at bit 0, so its values coincide numerically with ActionEnum's. Every subclass shown keeps
 * affair bits in respect_affairs and action bits in respect_actions and squeeze_actions.
 */
namespace ComponentEngine
{
    /// <summary>
    /// Unlike ActionEnum's static fields, these are const, so masks built only from them are folded
    /// to constants at compile time.
    /// </summary>
    internal class AffairEnum
    {
        public const uint kAffairAegis = 0x01 << 0;                 //protect 状态
        public const uint kAffairShelter = 0x01 << 1;               //隐身
        public const uint kAffairShock = 0x01 << 2;                 //眩晕
        public const uint kAffairFixedShift = 0x01 << 3;            //瞬移
        public const uint kAffairShield = 0x01 << 4;                //护体
        public const uint kAffairHurtDeepen = 0x01 << 5;            //受击后的消耗加深
        public const uint kAffairSlowDown = 0x01 << 6;              //减速
        public const uint kAffairSpeedUp = 0x01 << 7;               //加速
        public const uint kAffairBuff = 0x01 << 8;                  //增益状态
        public const uint kAffairDebuff = 0x01 << 9;                //伤害状态
        public const uint kAffairFreshman = 0x01 << 10;             //新手保护
        public const uint kAffairHurtBuff = 0x01 << 11;             //伤害buff
        public const uint kAffairCureBuff = 0x01 << 12;             //治疗buff
        public const uint kAffairStun = 0x01 << 13;                 //眩晕
        public const uint kAffairFreeze = 0x01 << 14;               //冰冻
        public const uint kAffairEnchain = 0x01 << 15;              //禁锢
        public const uint kAffairSilence = 0x01 << 16;              //沉默
    }

    public class AffairBase
    {
        /// <summary>
        /// base_type holds this affair's own AffairEnum bit; subclass constructors set it along
        /// with the three masks.
        /// </summary>
        public YarnMeta metainfo;

        public int iRefid;                          // unique action id 
        public DomeUnitCore actor;
        public uint iEndFrameno;
        public uint iBeginFrameno;
        public uint iExpectedFrameno;
        public int expectedForkid;
        public int updatingForkid;

        public virtual void Start(DomeSceneCore scene, uint now)
        {

        }
        public virtual void Squeeze(DomeSceneCore scene, uint now, bool delayed)
        {

        }
        public virtual void Finish(DomeSceneCore scene, uint now, bool delayed)
        {

        }
    }
}
