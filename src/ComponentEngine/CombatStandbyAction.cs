/*
 * A standby action that, once started, records the unit's position and plays idle, plus an event
 * type carrying a unit refid and keep time. Init adds keep_time to iBeginFrameno to get the
 * expected end frame, so iBeginFrameno must be set before Init runs.
 */
using UnityEngine;
using System;

namespace ComponentEngine
{
    public class CombatStandbyAction : ActionBase
    {

        public int iKeepTime;

        public DomeUnitCore unit;

        public Vector3 position;

        public CombatStandbyAction()
        {
            metainfo.base_type = ActionEnum.kActionCombatStandby;
            metainfo.respect_affairs = AffairEnum.kAffairShock | AffairEnum.kAffairStun | AffairEnum.kAffairFreeze | AffairEnum.kAffairEnchain;
            metainfo.respect_actions = (ActionEnum.kActionCombatStandby | ActionEnum.kActionMove 
                                        | ActionEnum.kActionCombat | ActionEnum.kActionAgileCombat);
            metainfo.squeeze_actions = ActionEnum.kActionTravel;

        }

        public void Init(int keep_time)
        {
            this.iKeepTime = keep_time;
            // The uint and int operands widen to long before the cast, so iBeginFrameno 100 with
            // keep_time 30 gives 130.
            iExpectedFrameno = (uint)(iBeginFrameno + keep_time);
        }

        public override void Start(DomeSceneCore scene, uint now)
        {
            unit = actor;

            // position keeps where the unit stood when the action began.
            position = unit.Position.CurrPosition;

            unit.Action.PlayIdle(false, 1f);
        }
    }

    public class DomeUnitStandbyEvent : DomeMessageFrameEvent
    {

        public int iUnitRefid;
        public int iKeepTime;

        public DomeUnitStandbyEvent(int unit_refid, int keep_time)
        {
            iUnitRefid = unit_refid;
            iKeepTime = keep_time;
        }


        public void Prepack(DomeMessageFrameBase frame_data, object stack_data)
        {

        }
    }
}
