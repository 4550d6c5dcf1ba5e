/*
 * A message with no fields and opcode 0x7F. Accept hands it to the visitor's Visit overload for
 * this class.
 */
namespace SytaDor
{
    public class CyritraSnmpResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x7F;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
