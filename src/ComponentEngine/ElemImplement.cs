namespace ComponentEngine
{
    /// <summary>
    /// An element at work on its target, keeping what it was created with.
    /// </summary>
    public class ElemImplement
    {
        public BaseElem elem;
        public DomeUnitCore target;
        public DomeUnitCore attacker;
        public SkillHelper skill;
        public Bullet bullet;
        public uint iBeginFrameno;

        public ElemImplement(BaseElem elem, DomeUnitCore target, DomeUnitCore attacker, SkillHelper skill, Bullet bullet, uint begin_frameno)
        {
            this.elem = elem;
            this.target = target;
            this.attacker = attacker;
            this.skill = skill;
            this.bullet = bullet;
            iBeginFrameno = begin_frameno;
        }
    }
}
