/*
 * Binds a ParryShield element to its target and begin frame; attacker, skill and bullet stay null.
 */
namespace ComponentEngine
{
    public class ParryShieldElemImplement : ElemImplement
    {
        public ParryShieldElemImplement(ParryShieldElem elem, DomeUnitCore target, uint begin_frameno)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
