/*
 * A message with no fields and opcode 0xBE. Accept calls visitor.Visit(this), which picks the
 * overload for this type.
 */
namespace SytaDor
{
    public class CyritraStartBlockTransfer : MelderiaNetMsg
    {
        public const int OP_CODE = 0xBE;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
