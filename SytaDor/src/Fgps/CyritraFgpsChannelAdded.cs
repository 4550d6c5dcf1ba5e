namespace SytaDor.Fgps
{
    /// <summary>
    /// Sent by the controller when a report channel starts.
    /// </summary>
    public class CyritraFgpsChannelAdded : MelderiaNetMsg
    {
        public const int OP_CODE = 0x040A;

        public override int OpCode { get { return OP_CODE; } }

        public MelderiaFgpsSuperframeHeader Header { get; set; }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
