/*
 * A message with no fields and opcode 0x3A. Accept routes it to the matching Visit overload on the
 * visitor.
 */
namespace SytaDor
{
    public class CyritraSiteStatusReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x3A;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
