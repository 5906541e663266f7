/*
 * An affair of kind kAffairShock whose squeeze mask covers travel, move, combat and agile combat
 * actions, the widest squeeze mask of any affair shown.
 */
namespace ComponentEngine
{
    public class ShockAffair : AffairBase
    {

        public ShockAffair()
        {
            metainfo.base_type = AffairEnum.kAffairShock;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions =  ActionEnum.kActionTravel | ActionEnum.kActionCombat
                                        | ActionEnum.kActionMove | ActionEnum.kActionAgileCombat;
        }
    }
}
