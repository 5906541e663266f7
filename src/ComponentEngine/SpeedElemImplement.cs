namespace ComponentEngine
{
    /// <summary>
    /// Made by both SlowDownElem and SpeedUpElem.
    /// </summary>
    public class SpeedElemImplement : ElemImplement
    {
        public SpeedElemImplement(BaseElem elem, DomeUnitCore target)
            : base(elem, target, null, null, null, 0)
        {
        }
    }
}
