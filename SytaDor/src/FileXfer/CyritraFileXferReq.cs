namespace SytaDor.FileXfer
{
    /// <summary>
    /// Announces an upload of the given file type; the controller acks it.
    /// </summary>
    public class CyritraFileXferReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x89;

        public override int OpCode { get { return OP_CODE; } }

        public int FileType;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
