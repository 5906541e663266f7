/*
 * Binds a buff element to its target and begin frame, with no attacker.
 */
namespace ComponentEngine
{
    public class BuffElemImplement : ElemImplement
    {
        public BuffElemImplement(BuffElem elem, DomeUnitCore target, uint begin_frameno)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
