using UnityEngine;

namespace ComponentEngine
{
    /// <summary>
    /// 平推: the unit keeps its offset from the attacker. With a target the unit is pushed to the
    /// target plus that offset; without one it follows the attacker's moves for the shift's time.
    /// </summary>
    public class ShoveShiftImplement : FixedShiftImplement
    {
        private DomeUnitCore attacker;
        private Vector3 offset;
        private bool has_target;

        public ShoveShiftImplement(ShoveShift shift_data, DomeUnitCore unit, DomeUnitCore attacker)
            : base(shift_data, unit, unit.Transform.position, 0)
        {
            this.attacker = attacker;
            offset = unit.Transform.position - attacker.Transform.position;
        }

        public ShoveShiftImplement(ShoveShift shift_data, DomeUnitCore unit, DomeUnitCore attacker, Vector3 target_pos)
            : base(shift_data, unit, target_pos + (unit.Transform.position - attacker.Transform.position), 0)
        {
            this.attacker = attacker;
            offset = unit.Transform.position - attacker.Transform.position;
            has_target = true;
        }

        public override Vector3 target
        {
            get { return has_target ? target_pos : calcTargetPosition(unit.Transform.position, attacker.Transform.position + offset); }
        }

        public override bool doUpdate(float delta)
        {
            if (has_target || !running)
                return base.doUpdate(delta);

            if (unit.BaseGameObject && unit.BaseGameObject.activeSelf)
                unit.Controller.Move(target - unit.Transform.position);

            if (curve.IsDone)
            {
                onFinish();
                stop();
                is_done = true;
            }
            return is_done;
        }
    }
}
