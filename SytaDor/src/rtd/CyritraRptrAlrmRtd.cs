namespace SytaDor.rtd
{
    /// <summary>
    /// A repeater alarm was raised or cleared.
    /// </summary>
    public class CyritraRptrAlrmRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x4E;

        public override int OpCode { get { return OP_CODE; } }

        public long AlarmCode;
        public bool IsOn;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
