/*
 * Binds an Enchain element to its target; the begin frame is the first parameter.
 */
namespace ComponentEngine
{
    public class EnchainElemImplement : ElemImplement
    {
        public EnchainElemImplement(uint begin_frameno, DomeUnitCore target, EnchainElem elem)
            : base(elem, target, null, null, null, begin_frameno)
        {
        }
    }
}
