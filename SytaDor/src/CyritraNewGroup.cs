/*
 * A message with no fields and opcode 0x20. Accept calls visitor.Visit(this), so dispatch depends
 * on this type.
 */
namespace SytaDor
{
    public class CyritraNewGroup : MelderiaNetMsg
    {
        public const int OP_CODE = 0x20;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
