/*
 * An affair of kind kAffairShelter whose respect and squeeze masks are all zero.
 */
using UnityEngine;

namespace ComponentEngine
{
    public class ShelterAffait : AffairBase
    {

        public ShelterAffait()
        {
            metainfo.base_type = AffairEnum.kAffairShelter;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = 0;
            metainfo.squeeze_actions = 0;
        }
    }
}
