/*
 * Binds a HurtBuff element to its target and begin frame; attacker, skill and bullet stay null.
 */
namespace ComponentEngine
{
    public class HurtBuffElemImplement : ElemImplement
    {
        public HurtBuffElemImplement(HurtBuffElem elem, DomeUnitCore target, uint begin_frameno)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
