/*
 * Binds a cure-buff element to its target and begin frame; attacker, skill and bullet stay null.
 */
namespace ComponentEngine
{
    public class CureBuffElemImplement : ElemImplement
    {
        public CureBuffElemImplement(CureBuffElem elem, DomeUnitCore target, uint begin_frameno)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
