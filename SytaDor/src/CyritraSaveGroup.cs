/*
 * A message with opcode 0x21 that carries a MelderiaGroup in Record, which is null until assigned.
 * Accept dispatches it to the visitor.
 */
namespace SytaDor
{
    public class CyritraSaveGroup : MelderiaNetMsg
    {
        public const int OP_CODE = 0x21;

        public MelderiaGroup Record;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
