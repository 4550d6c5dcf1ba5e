namespace SytaDor.FileXfer
{
    /// <summary>
    /// One block of a file being transferred, the answer to a CyritraFileBlockReq.
    /// </summary>
    public class CyritraFileBlockResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x87;

        public override int OpCode { get { return OP_CODE; } }

        public Tuuid FileID;
        public ulong BlockNo;
        public int BlockLen;
        public byte[] Block;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
