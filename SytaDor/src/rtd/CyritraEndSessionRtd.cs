namespace SytaDor.rtd
{
    /// <summary>
    /// A call session ended.
    /// </summary>
    public class CyritraEndSessionRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x4B;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// Null until set; ShutdownReason is a raw int with no enum here.
        /// </summary>
        public Tuuid SessionId;
        public int ShutdownReason;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
