/*
 * A message with opcode 0x8A that carries nothing beyond the MessageId.
 */
namespace SytaDor.FileXfer
{
    public class CyritraFileXferReqPath : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8A;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
