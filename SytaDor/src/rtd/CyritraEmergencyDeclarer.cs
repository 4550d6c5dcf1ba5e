namespace SytaDor.rtd
{
    /// <summary>
    /// A subscriber declared an emergency in a session.
    /// </summary>
    public class CyritraEmergencyDeclarer : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x52;

        public override int OpCode { get { return OP_CODE; } }

        public Tuuid SessionId;
        public int SourceId;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
