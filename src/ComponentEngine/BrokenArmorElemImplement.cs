/*
 * Binds a broken-armor element to its target, attacker, skill and bullet, with begin frame 0.
 */
namespace ComponentEngine
{
    public class BrokenArmorElemImplement : ElemImplement
    {
        public BrokenArmorElemImplement(BrokenArmorElem elem, DomeUnitCore target, DomeUnitCore attacker, SkillHelper skill, Bullet bullet)
            : base(elem, target, attacker, skill, bullet, 0)
        {
        }
    }
}
