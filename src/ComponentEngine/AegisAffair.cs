/*
 * An affair of kind kAffairAegis whose respect and squeeze masks are all zero.
 */
using UnityEngine;

namespace ComponentEngine
{
    public class AegisAffair : AffairBase
    {

        public AegisAffair()
        {
            metainfo.base_type = AffairEnum.kAffairAegis;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions = 0;
        }
    }
}
