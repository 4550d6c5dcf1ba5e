/*
 * Message with op code 0xA4 carrying one fault notification group, which stays null until a caller
 * assigns it.
 */
namespace SytaDor.AlertsAlarms
{
    public class CyritraAlertNotificationTestRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0xA4;

        public override int OpCode { get { return OP_CODE; } }

        public MelderiaFaultNotificationGroup FaultNotificationGroup;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
