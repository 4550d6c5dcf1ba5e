namespace SytaDor.rtd
{
    /// <summary>
    /// A call session moved to another state.
    /// </summary>
    public class CyritraSessionStateChange : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x4C;

        public override int OpCode { get { return OP_CODE; } }

        public Tuuid SessionId;
        public int SessionState;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
