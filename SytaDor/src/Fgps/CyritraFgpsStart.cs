/*
 * Message with opcode 0x400 and no fields; Accept dispatches it to the visitor.
 */
namespace SytaDor.Fgps
{
    public class CyritraFgpsStart : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0400;
        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
