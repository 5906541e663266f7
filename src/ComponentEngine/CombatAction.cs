/*
 * A skill-casting action that can be built from just an actor or from a SkillHelper,
 * FrameAttackSync or AttackData record. The last three copy the attack and skill ids, the target
 * and the base action index into fields. Every constructor calls InitMetainfo first and captures
 * the actor's current forward. Start plays the skill unless the SkillHelper path already set
 * hadStart, and for the local player reports a skill-use condition. Squeeze tears down the queued,
 * bullet and visual state keyed by attack_id.
 */
using UnityEngine;
using System;

namespace ComponentEngine
{
    public class CombatAction : ActionBase
    {

        public int attack_id;                    // the attack index in unit's all running attacks
        public int skill_id;					// the skill behave by unit, to query unit's movement, animation and effect
        public byte iSkillType;                  // (skill type, see SCombatSkillRefine.php, 0 buffs, 1 prepare, 2 bomb, 3 attack, 4 check, 5 movement, 6 teleport
        public Vector3 target_pos;                    // the target pos (unit & position) the affair beha
        public int action_baseid;                // where we start the attack action
        public bool has_target_pos;				// 是否有新的目标点		

        public Skill skill;					    // direct data refer to core data

        public bool canMove;
        public bool canRot;

        public Vector3 currForward;

        /// <summary>
        /// Set to true only by the SkillHelper constructor; when true, Start skips PlaySkill.
        /// </summary>
        public bool hadStart = false;

        public float fSpeed;
        
        public CombatAction(DomeUnitCore actor)
        {
            InitMetainfo();
            this.actor = actor;
            currForward = actor.Position.Forward;
        }

        public CombatAction(DomeUnitCore actor, SkillHelper skill_helper)
        {
            InitMetainfo();
            this.actor = actor;
            currForward = actor.Position.Forward;

            attack_id = skill_helper.attack_id;
            skill_id = skill_helper.skill_id;
            target_pos = skill_helper.target_pos;
            action_baseid = skill_helper.current_action_pointer.action_index;

            hadStart = true;
        }

        //进入这个action的第一帧直接开始播，不处理该帧之前的压制，第二帧开始才处理压制
        public CombatAction(DomeUnitCore actor, FrameAttackSync phase)
        {
            InitMetainfo();
            this.actor = actor;
            currForward = actor.Position.Forward;

            {
                // A null phase returns here with metainfo, actor and currForward set but every
                // skill field left at its default, such as attack_id 0 and skill null.
                if (phase == null)
                {
                    return;
                }
                attack_id = phase.iAttackNumber;
                skill_id = phase.iSkillId;
                iSkillType = phase.iSkillType;
                target_pos = phase.goalPos;
                action_baseid = phase.iActionBaseId;
                skill = phase.skillData;
                has_target_pos = phase.hadTargetPos;
                fSpeed = phase.fSpeed;
            }

        }

        public CombatAction(DomeUnitCore actor, AttackData phase)
        {
            InitMetainfo();
            this.actor = actor;
            currForward = actor.Position.Forward;

            {
                // Same null guard as the FrameAttackSync constructor.
                if (phase == null)
                {
                    return;
                }
                attack_id = phase.iAttackNumber;
                skill_id = phase.iSkillId;
                iSkillType = phase.iSkillType;
                target_pos = phase.goalPos;
                action_baseid = phase.iActionBaseId;
                skill = phase.skillData;
                has_target_pos = phase.hadTargetPos;
                fSpeed = phase.fSpeed;
            }
        }

        /// <summary>
        /// Called from every constructor, so an override in a subclass runs before that subclass's
        /// constructor body. respect_affairs lists Shock, Stun, Freeze and Silence but not Enchain,
        /// unlike MoveAction's mask.
        /// </summary>
        protected virtual void InitMetainfo()
        {
            metainfo.base_type = ActionEnum.kActionCombat;
            metainfo.respect_affairs = AffairEnum.kAffairShock | AffairEnum.kAffairStun | AffairEnum.kAffairFreeze | AffairEnum.kAffairSilence;
            metainfo.respect_actions = (ActionEnum.kActionCombat | ActionEnum.kActionAgileCombat
                                        | ActionEnum.kActionMove);
            metainfo.squeeze_actions = ActionEnum.kActionTravel;
        }

        public override void Start(DomeSceneCore scene, uint now)
        {
            // Actions built from a SkillHelper arrive with hadStart true, so PlaySkill is called
            // only for the other constructors.
            if (!hadStart)
                actor.Action.PlaySkill(this);

            // Only the local player's casts reach CheckCondition, with the skill id widened to
            // double in a one-element array.
            if (actor.iRealId == scene.LocalPlayerId)
            {
                scene.CheckCondition(EConditionType.EUseSkill, new double[] { skill_id });
            }
        }

        //产生压制时的数据清理
        public override void Squeeze(DomeSceneCore scene, uint now, bool delayed)
        {
            // AttackQueue may be null, so it is checked before clearing.
            if (actor.AttackQueue != null)
                actor.AttackQueue.Clear();
            
            // attack_id picks which of the actor's running attacks lose their emitters and
            // visuals.
            BulletManager.Instance.InterruptEmiter(actor, attack_id);
            VisualManager.Instance.InterruptSkillVisual(actor, attack_id);
        }

        //正常结束的结算数据；有可能没有相应的压制，因此这里有一部分数据出不来
        //!注意，结算不要保存Manager里的内容，因为指令还有可能调整
        public override void Finish(DomeSceneCore scene, uint now, bool delayed)
        {
        }
    }
}
