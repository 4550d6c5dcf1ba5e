namespace SytaDor.rtd
{
    /// <summary>
    /// A call session started.
    /// </summary>
    public class CyritraNewSessionRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x4A;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// SessionId is null until set; the int fields default to zero.
        /// </summary>
        public Tuuid SessionId;
        public int SourceId;
        public int TargetId;
        public int Priority;
        public int SessionType;
        public int SessionState;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
