namespace SytaDor.FileXfer
{
    /// <summary>
    /// Asks for block BlockNo (from 0) of a file being transferred.
    /// </summary>
    public class CyritraFileBlockReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x86;

        public override int OpCode { get { return OP_CODE; } }

        public Tuuid FileId;
        public ulong BlockNo;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
