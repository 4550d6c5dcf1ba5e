/*
 * A response with opcode 0x3F that holds a version in GetXrtVersionLong as a long. Accept
 * dispatches it to the visitor.
 */
namespace SytaDor
{
    public class CyritraXrtInfoResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x3F;

        public override int OpCode { get { return OP_CODE; } }

        public long GetXrtVersionLong;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
