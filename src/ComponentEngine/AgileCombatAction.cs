/*
 * Defines an agile variant of CombatAction that only overrides InitMetainfo, setting its own
 * action type and which affairs and actions it respects or squeezes.
 */
using UnityEngine;

namespace ComponentEngine
{
    /// <summary> 敏捷战斗。 </summary>
    public class AgileCombatAction : CombatAction
    {
        /// <summary>
        /// Each constructor passes its arguments unchanged to the matching CombatAction
        /// constructor.
        /// </summary>
        public AgileCombatAction(DomeUnitCore actor, SkillHelper skill_helper) : base(actor, skill_helper) { }

        public AgileCombatAction(DomeUnitCore actor, FrameAttackSync phase) : base(actor, phase) { }

        public AgileCombatAction(DomeUnitCore actor, AttackData phase) : base(actor, phase) { }

        protected override void InitMetainfo()
        {
            //【适用类型】
            metainfo.base_type = ActionEnum.kActionAgileCombat;

            //【逻辑依赖】
            metainfo.respect_affairs = AffairEnum.kAffairShock | AffairEnum.kAffairStun | AffairEnum.kAffairFreeze | AffairEnum.kAffairSilence;
            // Lists both plain and agile combat, combined as bit flags.
            metainfo.respect_actions = ActionEnum.kActionCombat | ActionEnum.kActionAgileCombat;

            //【优先级别】
            metainfo.squeeze_actions = ActionEnum.kActionTravel;
        }
    }
}
