/*
 * Message with opcode 0x9B and no fields of its own; Accept dispatches it to the visitor.
 */
namespace SytaDor.AlertsAlarms
{
    public class CyritraAlertsAlarmsRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0x9b;
        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
