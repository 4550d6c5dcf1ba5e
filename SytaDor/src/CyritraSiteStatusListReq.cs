/*
 * A message with no fields and opcode 0xC7. Accept calls visitor.Visit(this), so dispatch depends
 * on this class.
 */
namespace SytaDor
{
    public class CyritraSiteStatusListReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0xC7;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
