/*
 * A message with no fields and opcode 0xB1. Accept routes it to the matching Visit overload on the
 * visitor.
 */
namespace SytaDor
{
    public class CyritraNewOtaCodeplugFile : MelderiaNetMsg
    {
        public const int OP_CODE = 0xB1;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
