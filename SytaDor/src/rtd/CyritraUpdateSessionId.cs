namespace SytaDor.rtd
{
    /// <summary>
    /// A call session got a new id.
    /// </summary>
    public class CyritraUpdateSessionId : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x50;

        public override int OpCode { get { return OP_CODE; } }

        public Tuuid oldSessionId;
        public Tuuid newSessionId;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
