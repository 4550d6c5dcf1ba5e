/*
 * A message with no fields and opcode 0x7C. Accept calls the visitor's Visit overload for this
 * class.
 */
namespace SytaDor.Features
{
    public class CyritraFeaturesReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x7C;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
