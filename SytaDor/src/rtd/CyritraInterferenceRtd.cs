namespace SytaDor.rtd
{
    /// <summary>
    /// Interference on a repeater slot started or stopped.
    /// </summary>
    public class CyritraInterferenceRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x4D;

        public override int OpCode { get { return OP_CODE; } }

        public bool InterferenceDetected;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
