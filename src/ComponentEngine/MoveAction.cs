/*
 * Two movement actions plus an event type. On Start, MoveAction hands itself to the unit's
 * position component and to the scene's move manager, and on Finish it completes the move with
 * FinishMoveToGoal(true). JumpAction instead sets position and facing directly from its data and
 * finishes itself inside Start. Both use kActionMove as base_type.
 */
using UnityEngine;

namespace ComponentEngine
{
    public class MoveAction : ActionBase
    {
        public EMoveType iType;
        public Vector3 goalPos;
        public Vector3 dir;
        public float fSpeed;

        public MoveAction(DomeUnitCore actor, FrameMoveSync data)
        {
            metainfo.base_type = ActionEnum.kActionMove;
            metainfo.respect_affairs = AffairEnum.kAffairShock | AffairEnum.kAffairStun | AffairEnum.kAffairFreeze | AffairEnum.kAffairEnchain;
            metainfo.respect_actions = (ActionEnum.kActionMove | ActionEnum.kActionCombat);   //同movestand压制
            metainfo.squeeze_actions = ActionEnum.kActionTravel;

            this.actor = actor;

            // With null data the action keeps its default type and zero goal, direction and speed.
            if (data == null)
                return;
            iType = data.iType;
            goalPos = data.goalPos;
            dir = data.dir;
            fSpeed = data.fSpeed;
        }

        public override void Start(DomeSceneCore scene, uint now)
        {
            actor.Position.HandleMove(this);

            scene.moveManager.AddUnit(actor, this);
        }

        //正常结束的结算数据；有可能没有相应的压制，因此这里有一部分数据出不来
        public override void Finish(DomeSceneCore scene, uint now, bool delayed)
        {
            actor.Position.FinishMoveToGoal(true);
        }
    }

    public class JumpAction : ActionBase
    {
        public Vector3 goalPos;
        public Vector3 dir;

        public JumpAction(DomeUnitCore actor, FrameMoveSync data)
        {
            metainfo.base_type = ActionEnum.kActionMove;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions = ActionEnum.kActionTravel;

            this.actor = actor;
            // data must not be null here, since this constructor reads it without a guard.
            goalPos = data.goalPos;
            dir = data.dir;
        }

        public override void Start(DomeSceneCore scene, uint now)
        {
            actor.Position.CurrPosition = goalPos;
            actor.Position.Forward = dir;
            // Finishing from within Start means the jump begins and ends in the same call.
            actor.FinishAction(this);
        }
    }

    public class DomeUnitMoveEvent : DomeMessageFrameEvent
    {

        public DomeUnitMoveEvent(int unit_refid, Vector3 pos, EMoveType type_)
        {

        }


        public void Prepack(DomeMessageFrameBase frame_data, object stack_data)
        {

        }
    }
}
