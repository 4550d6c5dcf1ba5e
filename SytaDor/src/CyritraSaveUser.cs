/*
 * A message with opcode 0x1D that carries a MelderiaSu in Record, which is null until assigned.
 * Accept dispatches it to the visitor.
 */
namespace SytaDor
{
    public class CyritraSaveUser : MelderiaNetMsg
    {
        public const int OP_CODE = 0x1D;

        public MelderiaSu Record;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
