/*
 * A component manager for one spell, identified by a ref id and a base id that are set once in its
 * constructor, plus an empty sealed phase component.
 */
namespace ComponentEngine
{
    public class DomeSpellCore : DomeComponentManager
    {
        public int iRefId;
        public int iBaseId;

        public DomeSpellCore(int refid, int baseid)
        {
            iRefId = refid;
            iBaseId = baseid;
        }
    }

    public sealed class SpellPhaseComponent : DomeComponent
    {
        public SpellPhaseComponent()
        {
        }
    }
}
