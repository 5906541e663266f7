using UnityEngine;

namespace ComponentEngine
{
    /// <summary>
    /// 拉取: pulls the unit to the attacker's position, or to the given target.
    /// </summary>
    public class GrabShiftImplement : FixedShiftImplement
    {
        public GrabShiftImplement(GrabShift shift_data, DomeUnitCore unit, DomeUnitCore attacker)
            : base(shift_data, unit, attacker.Transform.position, 0)
        {
        }

        public GrabShiftImplement(GrabShift shift_data, DomeUnitCore unit, Vector3 target_pos)
            : base(shift_data, unit, target_pos, 0)
        {
        }
    }
}
