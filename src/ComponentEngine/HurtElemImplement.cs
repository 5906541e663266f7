/*
 * Binds a hurt element to its target, attacker, skill and bullet, with the begin frame fixed at 0.
 */
namespace ComponentEngine
{
    public class HurtElemImplement : ElemImplement
    {
        public HurtElemImplement(HurtElem elem, DomeUnitCore target, DomeUnitCore attacker, SkillHelper skill, Bullet bullet)
            : base(elem, target, attacker, skill, bullet, 0)
        {
        }
    }
}
