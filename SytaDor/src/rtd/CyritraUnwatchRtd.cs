namespace SytaDor.rtd
{
    /// <summary>
    /// Stops the real-time messages that CyritraWatchRtd started.
    /// </summary>
    public class CyritraUnwatchRtd : MelderiaNetMsg
    {
        public const int OP_CODE = 0x55;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
