/*
 * Binds a cure element to its target, attacker, skill and bullet, with the begin frame fixed at 0.
 */
namespace ComponentEngine
{
    public class CureElemImplement : ElemImplement
    {
        public CureElemImplement(CureElem elem, DomeUnitCore target, DomeUnitCore attacker, SkillHelper skill, Bullet bullet)
            : base(elem, target, attacker, skill, bullet, 0)
        {
        }
    }
}
