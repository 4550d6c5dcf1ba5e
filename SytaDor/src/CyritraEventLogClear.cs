/*
 * Message with opcode 0x91 and no fields; Accept dispatches it to the visitor.
 */
namespace SytaDor
{
    public class CyritraEventLogClear : MelderiaNetMsg
    {
        public const int OP_CODE = 0x91;
        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
