/*
 * Binds a freeze element to its target; the begin frame is given first.
 */
namespace ComponentEngine
{
    public class FreezeElemImplement : ElemImplement
    {
        public FreezeElemImplement(uint begin_frameno, DomeUnitCore target, FreezeElem elem)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
