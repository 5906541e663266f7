/*
 * A chat action: Init stores the message object and keep time, and Start copies the actor into
 * unit. Its respect_actions mask holds only kActionChat, and its other masks are zero.
 */
using UnityEngine;

namespace ComponentEngine
{
    public class ChatAction : ActionBase
    {

        public object msg;
        public int iKeepTime;

        public DomeUnitCore unit;

        public ChatAction()
        {
            metainfo.base_type = ActionEnum.kActionChat;
            metainfo.respect_affairs = 0;
            metainfo.respect_actions = ActionEnum.kActionChat;
            metainfo.squeeze_actions = 0;
        }

        public void Init(object msg, int keep_time)
        {
            this.msg = msg;
            this.iKeepTime = keep_time;
        }



        public override void Start(DomeSceneCore scene, uint now)
        {
            unit = actor;
        }
    }
}
