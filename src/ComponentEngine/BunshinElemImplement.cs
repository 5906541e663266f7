/*
 * Binds a Bunshin element to its target and begin frame; attacker, skill and bullet stay null.
 */
namespace ComponentEngine
{
    public class BunshinElemImplement : ElemImplement
    {
        public BunshinElemImplement(BunshinElem elem, DomeUnitCore target, uint begin_frameno)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
