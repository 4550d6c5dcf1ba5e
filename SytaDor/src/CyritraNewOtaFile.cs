/*
 * A message with no fields and opcode 0xA6. Accept calls the visitor's Visit overload for this
 * class.
 */
namespace SytaDor
{
    public class CyritraNewOtaFile : MelderiaNetMsg
    {
        public const int OP_CODE = 0xA6;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
