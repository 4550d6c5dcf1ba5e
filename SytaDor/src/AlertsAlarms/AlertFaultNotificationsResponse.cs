/*
 * Message with opcode 0xA2 carrying fault notification groups. The list starts empty and has no
 * setter, so callers fill it in place; Accept hands the message to the visitor.
 */
using System.Collections.Generic;
using SytaDor.Util;

namespace SytaDor.AlertsAlarms
{
    public class AlertFaultNotificationsResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0xA2;
        public override int OpCode { get { return OP_CODE; } }

        public List<MelderiaFaultNotificationGroup> FaultNotificationList
        {
            get
            {
                return faultNotificationList;
            }
        }
        private List<MelderiaFaultNotificationGroup> faultNotificationList = new List<MelderiaFaultNotificationGroup>();

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
