/*
 * Moves one unit along a curve over several frames toward a target and then fires a one-shot end
 * callback. RecordPositionShiftImplement pushes the unit's current position onto
 * unit.Action.shift_stacked_positions when it is constructed. ReplayPositionShiftImplement pops
 * the latest entry and moves the unit back to it, so a record has to be constructed before the
 * matching replay. After start(), each doUpdate call moves the unit through its Controller by the
 * curve's velocity. When the curve reports done, doUpdate snaps the unit onto the target, fires
 * the callback and stops.
 */
using System;
using UnityEngine;

namespace ComponentEngine
{
    /// <summary>
    /// A shift moving one unit over frames; the end callback fires when it finishes.
    /// </summary>
    public abstract class ShiftImplement
    {
        public BaseShift shift_data;
        public DomeUnitCore unit;
        /// <summary>
        /// Cleared by onFinish before it is invoked, so each assigned callback runs at most once.
        /// </summary>
        public ShiftEndDelegate end_delegate;

        public abstract Vector3 target { get; }
        public abstract bool isDone { get; }
        public abstract void start();
        public abstract void stop();
        public abstract bool doUpdate(float delta);

        /// <summary>
        /// Clears end_delegate before calling it, so a callback that re-enters this shift or
        /// assigns a new delegate is not called twice.
        /// </summary>
        protected void onFinish()
        {
            ShiftEndDelegate callback = end_delegate;
            end_delegate = null;
            if (callback != null)
                callback(unit);
        }

        /// <summary>
        /// The goal kept at the start's height.
        /// </summary>
        protected Vector3 calcTargetPosition(Vector3 from, Vector3 to)
        {
            // Keeps the start's height: from (1,2,3) to (4,9,6) gives (4,2,6).
            return new Vector3(to.x, from.y, to.z);
        }
    }

    /// <summary>
    /// 记录位置
    /// </summary>
    public class RecordPositionShiftImplement : ShiftImplement
    {
        protected CurveHelper curve; //曲线辅助
        protected Vector3 target_pos;
        protected bool running; //运行标志

        /// <summary>
        /// Once set, it is never reset, so doUpdate keeps returning true after stop().
        /// </summary>
        protected bool is_done; //完成标志

        public RecordPositionShiftImplement(RecordPositionShift shift_data, DomeUnitCore unit)
        {
            this.shift_data = shift_data;
            this.unit = unit;
            // Only distance.x and distance.z are used, as a direction in the unit's local space.
            // With the unit at the origin yawed 90 degrees and distance (0,h,3), the offset is
            // (3,0,0) and the target is (3,0,0). The push that follows stores the current position
            // with distance.y in w, for a later replay to pop.
            target_pos = calcTargetPosition(unit.Transform.position, unit.Transform.TransformDirection(new Vector3(shift_data.distance.x, 0, shift_data.distance.z)) + unit.Transform.position);
            //记录当前位置
            unit.Action.shift_stacked_positions.Push(new Vector4(unit.Transform.position.x, unit.Transform.position.y, unit.Transform.position.z, shift_data.distance.y));
        }

        public RecordPositionShiftImplement(RecordPositionShift shift_data, DomeUnitCore unit, Vector3 target_pos)
        {
            this.shift_data = shift_data;
            this.unit = unit;
            // The given target is in world space; its height is replaced by the unit's current y.
            this.target_pos = calcTargetPosition(unit.Transform.position, target_pos);
            //记录当前位置
            unit.Action.shift_stacked_positions.Push(new Vector4(unit.Transform.position.x, unit.Transform.position.y, unit.Transform.position.z, shift_data.distance.y));
        }

        public override Vector3 target
        {
            get
            {
                return target_pos;
            }
        }

        public override bool isDone
        {
            get
            {
                return is_done;
            }
        }

        public override void start() //开始位移
        {
            // The curve starts at the unit's position at start() time, not at construction, and
            // gets distance.y as its last argument.
            curve = new CurveHelper(Time.time, shift_data.time,
                unit.Transform.position, target_pos,
                ((RecordPositionShift)shift_data).distance.y);
            running = true;
            // The shift-time condition is checked only for the local player's unit.
            if (unit.iRealId == DomeSceneCore.Instance.LocalPlayerId)
            {
                DomeSceneCore.Instance.CheckCondition(EConditionType.EShiftTimeLessThan);
            }
        }

        public override void stop() //位移停止
        {
            running = false;
        }

        /// <summary>
        /// delta is not read; each step's size comes from curve.Velocity.
        /// </summary>
        public override bool doUpdate(float delta) //更新
        {
            if (!running) //非运行时
                return is_done;

            // While the game object is missing or inactive, the unit is not moved, but the curve
            // keeps running on Time.time and can still finish.
            if (unit.BaseGameObject && unit.BaseGameObject.activeSelf)  //移动unit
                unit.Controller.Move(curve.Velocity);

            if (curve.IsDone)
            {
                // Moves by the remaining offset to the target, which absorbs any error left over
                // from the per-frame steps.
                if (unit.BaseGameObject && unit.BaseGameObject.activeSelf) //弥补最后的误差
                    unit.Controller.Move(target_pos - unit.Transform.position);
                // The callback runs before stop() and before is_done is set, so during the
                // callback isDone is still false.
                onFinish();
                stop(); //停止运行
                is_done = true;   //移动完成
            }
            return is_done;
        }

    }

    /// <summary>
    /// 还原位置
    /// </summary>
    public class ReplayPositionShiftImplement : ShiftImplement
    {
        protected CurveHelper curve; //曲线辅助
        protected Vector4 target_pos;
        protected bool running; //运行标志
        protected bool is_done; //完成标志

        public ReplayPositionShiftImplement(ReplayPositionShift shift_data, DomeUnitCore unit)
        {
            this.shift_data = shift_data;
            this.unit = unit;
            // Pops the entry pushed by the latest RecordPositionShiftImplement constructor, so
            // constructing a replay consumes that record.
            target_pos = unit.Action.shift_stacked_positions.Pop();
        }

        /// <summary>
        /// Like the other constructor, it takes its target from the popped record.
        /// </summary>
        public ReplayPositionShiftImplement(ReplayPositionShift shift_data, DomeUnitCore unit, Vector3 target_pos)
        {
            this.shift_data = shift_data;
            this.unit = unit;
            this.target_pos = unit.Action.shift_stacked_positions.Pop();
        }

        public override Vector3 target
        {
            get
            {
                // The Vector4 is converted to a Vector3, dropping w.
                return target_pos;
            }
        }

        public override bool isDone
        {
            get
            {
                return is_done;
            }
        }

        public override void start() //开始位移
        {
            // Unlike the record shift, the target keeps the stored y, so the unit returns to its
            // recorded height. The stored w, which is the recorded distance.y, is the curve's last
            // argument.
            curve = new CurveHelper(Time.time,shift_data.time,
                unit.Transform.position, target_pos,target_pos.w);
            running = true;
            if (unit.iRealId == DomeSceneCore.Instance.LocalPlayerId)
            {
                DomeSceneCore.Instance.CheckCondition(EConditionType.EShiftTimeLessThan);
            }
        }

        public override void stop() //位移停止
        {
            running = false;
        }

        public override bool doUpdate(float delta) //更新
        {
            if (!running) //非运行时
                return is_done;

            if (unit.BaseGameObject && unit.BaseGameObject.activeSelf) //移动unit
                unit.Controller.Move(curve.Velocity);

            if (curve.IsDone)
            {
                if (unit.BaseGameObject && unit.BaseGameObject.activeSelf)  //弥补最后的误差
                    unit.Controller.Move(new Vector3(target_pos.x, target_pos.y, target_pos.z) - unit.Transform.position);
                onFinish();
                stop(); //停止运行
                is_done = true;   //移动完成
            }
            return is_done;
        }

    }
}
