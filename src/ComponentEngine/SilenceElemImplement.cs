/*
 * Binds a silence element to its target; the begin frame is the first parameter.
 */
namespace ComponentEngine
{
    public class SilenceElemImplement : ElemImplement
    {
        public SilenceElemImplement(uint begin_frameno, DomeUnitCore target, SilenceElem elem)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
