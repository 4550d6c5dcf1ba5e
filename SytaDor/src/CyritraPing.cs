/*
 * Message with opcode 0x28 carrying a single unsigned 64-bit NanoSent field; Accept dispatches it
 * to the visitor.
 */
namespace SytaDor
{
    public class CyritraPing : MelderiaNetMsg
    {
        public const int OP_CODE = 0x28;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }

        public ulong NanoSent;
    }
}
