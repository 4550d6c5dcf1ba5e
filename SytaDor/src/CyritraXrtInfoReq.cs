/*
 * A message with no fields and opcode 0x3E. Accept hands it to the visitor's Visit overload for
 * this type.
 */
namespace SytaDor
{
    public class CyritraXrtInfoReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x3E;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
