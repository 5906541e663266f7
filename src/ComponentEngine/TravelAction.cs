/*
 * A travel action and its event type. Start hands the action to the unit's position component and
 * registers the unit with the scene's move manager. Squeeze reverses that: it removes the unit by
 * iRealId, interrupts the travel move and passes false to any AI's FinishMove. Finish stamps the
 * current frame as the end, completes the move with FinishMoveToGoal(false) and passes that call's
 * result on to the AI. The actor-only constructor keeps the field defaults, while the
 * FrameTravelSync one copies them from the sync data.
 */
using UnityEngine;

namespace ComponentEngine
{
    public class TravelAction : ActionBase
    {
        public Vector3 goalPos;
        public float fSpeed;
        /// <summary>
        /// These defaults apply only with the actor-only constructor; the FrameTravelSync
        /// constructor overwrites actionFlag and fAnimationSpeed.
        /// </summary>
        public byte actionFlag = 0x01;
        public bool isLocalPlayer = false;
        public float fAnimationSpeed = 1.0f;

        public Vector3 faceDir;
        public bool needToFace = false;
        public bool isAiControl = false;
        public bool refresh_time = false;

        public TravelAction(DomeUnitCore actor)
        {
            SetMetainfo();

            this.actor = actor;
        }

        public TravelAction(DomeUnitCore actor, FrameTravelSync data)
        {
            SetMetainfo();

            this.actor = actor;
            // data must not be null, since every field is read without a guard.
            this.goalPos = data.goalPos;
            this.fSpeed = data.fSpeed;
            this.fAnimationSpeed = data.fAnimationSpeed;
            this.actionFlag = data.actionFlag;
            this.needToFace = data.needToFace;
            this.faceDir = data.faceDir;
            isLocalPlayer = data.isLocalPlayer;
            this.isAiControl = data.isAiControl;
        }

        private void SetMetainfo()
        {
            metainfo.base_type = ActionEnum.kActionTravel;
            // The same affair mask CombatAction uses.
            metainfo.respect_affairs = AffairEnum.kAffairShock | AffairEnum.kAffairStun | AffairEnum.kAffairFreeze | AffairEnum.kAffairSilence;
            // Unlike CombatAction's respect_actions, this mask includes kActionCombatStandby.
            metainfo.respect_actions = (ActionEnum.kActionMove | ActionEnum.kActionCombat | ActionEnum.kActionCombatStandby | ActionEnum.kActionAgileCombat);   //同movestand压制
            metainfo.squeeze_actions = ActionEnum.kActionTravel;
        }

        public int FromTarget(DomeUnitCore unit, Vector3 pos, float speed = 0)
        {
            return 1;
        }

        public override void Start(DomeSceneCore scene, uint now)
        {
            actor.Position.HandleMove(this);

            scene.moveManager.AddUnit(actor, this);
        }

        //正常结束的结算数据；有可能没有相应的压制，因此这里有一部分数据出不来
        public override void Finish(DomeSceneCore scene, uint now, bool delayed)
        {
          // Both frame fields become now, replacing any value planned earlier.
          iExpectedFrameno = now;
          iEndFrameno = now;

          // Passes false, where MoveAction.Finish passes true; the bool it returns decides whether
          // the AI gets true or false.
          if (actor.Position.FinishMoveToGoal(false))
          {
              if (actor.AI)
                  actor.AI.FinishMove(true);
          }
          else
          {
              if (actor.AI)
                  actor.AI.FinishMove(false);
          }
        }

        public override void Squeeze(DomeSceneCore scene, uint now, bool delayed)
        {
            // Removing the unit from the move manager first undoes Start's AddUnit before the
            // position component is interrupted.
            scene.moveManager.RemoveUnit(actor.iRealId);
            actor.Position.InterruptTravelMove();
            if (actor.AI)
            {
                actor.AI.FinishMove(false);
            }
            
        }
   

        void Baked(DomeSceneCore scene, int depth)
        {

        }

        void StepForward(DomeSceneCore scene, DomeUnitCore unit)
        {

        }
    }
 
    public class DomeUnitTravelEvent : DomeMessageFrameEvent
    {

        public int iUnitRefid;                          //unit's refid
        public float fPosX;                               //current position x
        public float fPosZ;
        public float fSpeed;                              //speed
        public float fScale;
        public int iActionFlag;
        public int iStopFrameno;

        public DomeUnitTravelEvent()
        {

        }

        public void Prepack(DomeMessageFrameBase frame_data, object stack_data)
        {

        }
    }
}
