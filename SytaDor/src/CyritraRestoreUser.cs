/*
 * A message with no fields and opcode 0x22. Accept calls the visitor's Visit overload for this
 * type.
 */
namespace SytaDor
{
    public class CyritraRestoreUser : MelderiaNetMsg
    {
        public const int OP_CODE = 0x22;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
