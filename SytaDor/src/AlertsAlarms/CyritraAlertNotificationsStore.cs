/*
 * Message with op code 0xA3 holding a list of fault notification groups, which starts empty rather
 * than null.
 */
using System.Collections.Generic;

namespace SytaDor.AlertsAlarms
{
    public class CyritraAlertNotificationsStore : MelderiaNetMsg
    {
        public const int OP_CODE = 0xA3;

        public override int OpCode { get { return OP_CODE; } }

        public List<MelderiaFaultNotificationGroup> FaultNotificationList = new List<MelderiaFaultNotificationGroup>();

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
