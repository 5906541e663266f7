/*
 * Moves a unit along a CurveHelper arc to a target fixed at construction. doUpdate does nothing
 * until start() builds the curve from the unit's current position and sets running. Each doUpdate
 * then moves the unit by the curve's displacement since the last read. Once the shift's time has
 * elapsed, it snaps the unit to the target and sets is_done.
 */
using UnityEngine;

namespace ComponentEngine
{
    /// <summary>
    /// 固定位移: along a curve to the target in the shift's time.
    /// </summary>
    public class FixedShiftImplement : ShiftImplement
    {
        protected CurveHelper curve;
        protected Vector3 target_pos;
        protected float height;
        protected bool running;
        protected bool is_done;

        /// <summary>
        /// The x and z of distance are an offset in the unit's local frame, turned into world space
        /// and added to the unit's position; y becomes the arc height. For example, distance
        /// (0,2,5) targets 5 units straight ahead with a 2-unit peak.
        /// </summary>
        public FixedShiftImplement(FixedShift shift_data, DomeUnitCore unit)
            : this(shift_data, unit, unit.Transform.TransformDirection(new Vector3(shift_data.distance.x, 0, shift_data.distance.z)) + unit.Transform.position, shift_data.distance.y)
        {
        }

        public FixedShiftImplement(FixedShift shift_data, DomeUnitCore unit, Vector3 target_pos)
            : this(shift_data, unit, target_pos, shift_data.distance.y)
        {
        }

        protected FixedShiftImplement(BaseShift shift_data, DomeUnitCore unit, Vector3 target_pos, float height)
        {
            this.shift_data = shift_data;
            this.unit = unit;
            this.target_pos = calcTargetPosition(unit.Transform.position, target_pos);
            this.height = height;
        }

        public override Vector3 target
        {
            get { return target_pos; }
        }

        public override bool isDone
        {
            get { return is_done; }
        }

        public override void start()
        {
            curve = new CurveHelper(Time.time, shift_data.time, unit.Transform.position, target_pos, height);
            running = true;
        }

        public override void stop()
        {
            running = false;
        }

        public override bool doUpdate(float delta)
        {
            if (!running)
                return is_done;

            // Skipped for a missing or inactive object, but the curve still advances with time.
            if (unit.BaseGameObject && unit.BaseGameObject.activeSelf)
                unit.Controller.Move(curve.Velocity);

            if (curve.IsDone)
            {
                // Closes any remaining gap to the exact target once the curve's time is up.
                if (unit.BaseGameObject && unit.BaseGameObject.activeSelf)
                    unit.Controller.Move(target_pos - unit.Transform.position);
                onFinish();
                stop();
                is_done = true;
            }
            return is_done;
        }
    }
}
