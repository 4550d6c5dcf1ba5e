namespace SytaDor.rtd
{
    /// <summary>
    /// A subscriber keyed up in a session; CyritraUnkeyRtd is the same message with its own opcode.
    /// </summary>
    public class CyritraKeyupRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x46;

        public override int OpCode { get { return OP_CODE; } }

        public Tuuid SessionId;
        public int SourceId;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
