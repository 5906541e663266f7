/*
 * Binds a debuff element to its target and begin frame, with no attacker.
 */
namespace ComponentEngine
{
    public class DebuffElemImplement : ElemImplement
    {
        public DebuffElemImplement(DebuffElem elem, DomeUnitCore target, uint begin_frameno)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
