/*
 * A message with opcode 0x310 that carries a file id and two byte counts, BytesCopied and
 * TotalSize.
 */
namespace SytaDor.FileXfer
{
    public class CyritraFileXferPrepStatus : MelderiaNetMsg
    {
        public const int OP_CODE = 0x310;

        public override int OpCode { get { return OP_CODE; } }

        public Tuuid FileId;
        public long BytesCopied;
        public long TotalSize;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
