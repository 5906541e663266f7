/*
 * An affair subclass whose constructor sets nothing, so metainfo keeps its default.
 */
namespace ComponentEngine
{
    public class ShiftAffair : AffairBase
    {

        public ShiftAffair()
        {

        }

    }
}
