namespace SytaDor.FileXfer
{
    /// <summary>
    /// Opens a file transfer: the id its blocks will carry, the file's name and size.
    /// </summary>
    public class CyritraFileXferHdr : MelderiaNetMsg
    {
        public const int OP_CODE = 0x85;

        public override int OpCode { get { return OP_CODE; } }

        public Tuuid FileId;
        public string FileName = "";
        public ulong FileSize;

        public CyritraFileXferHdr()
        {
        }

        public CyritraFileXferHdr(Tuuid fileId, string fileName, long fileSize)
        {
            FileId = fileId;
            FileName = fileName;
            FileSize = (ulong)fileSize;
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
