/*
 * A message with no fields and opcode 0x2F. Accept hands it to the visitor's Visit overload for
 * this type.
 */
namespace SytaDor
{
    public class CyritraNetworkReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x2F;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
