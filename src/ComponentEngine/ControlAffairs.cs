/*
 * Four control affairs that differ only in their base_type bit and squeeze mask. Stun, Freeze and
 * Enchain put only kActionTravel in squeeze_actions, while Silence leaves every mask zero. None of
 * them lists affairs or actions to respect.
 */
namespace ComponentEngine
{
    public class StunAffair : AffairBase
    {
        public StunAffair()
        {
            metainfo.base_type = AffairEnum.kAffairStun;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions = ActionEnum.kActionTravel;
        }
    }

    public class FreezeAffair : AffairBase
    {
        public FreezeAffair()
        {
            metainfo.base_type = AffairEnum.kAffairFreeze;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions = ActionEnum.kActionTravel;
        }
    }

    public class EnchainAffair : AffairBase
    {
        public EnchainAffair()
        {
            metainfo.base_type = AffairEnum.kAffairEnchain;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions = ActionEnum.kActionTravel;
        }
    }

    public class SilenceAffair : AffairBase
    {
        public SilenceAffair()
        {
            // CombatAction and TravelAction name kAffairSilence in respect_affairs, but MoveAction
            // and CombatStandbyAction do not.
            metainfo.base_type = AffairEnum.kAffairSilence;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions = 0;
        } 
    }
}
