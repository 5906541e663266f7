/*
 * Binds a shield element to its target and begin frame, with no attacker.
 */
namespace ComponentEngine
{
    public class ShieldElemImplement : ElemImplement
    {
        public ShieldElemImplement(ShieldElem elem, DomeUnitCore target, uint begin_frameno)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
