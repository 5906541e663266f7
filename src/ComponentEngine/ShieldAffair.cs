/*
 * An affair of kind kAffairShield with all three masks left at zero.
 */
using UnityEngine;

namespace ComponentEngine
{
    public class ShieldAffair : AffairBase
    {

        public ShieldAffair()
        {
            metainfo.base_type = AffairEnum.kAffairShield;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions = 0;
        }
    }
}
