namespace SytaDor.rtd
{
    /// <summary>
    /// The control channel moved to another repeater.
    /// </summary>
    public class CyritraRtdControlChannelChange : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x4F;

        public override int OpCode { get { return OP_CODE; } }

        public int OldControlChannel;
        public int NewControlChannel;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
