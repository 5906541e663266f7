/*
 * Binds a stun element to its target; the begin frame is given first.
 */
namespace ComponentEngine
{
    public class StunElemImplement : ElemImplement
    {
        public StunElemImplement(uint begin_frameno, DomeUnitCore target, StunElem elem)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
