namespace SytaDor
{
    /// <summary>
    /// The site configuration to keep, in the form CyritraConfigReturn carries it.
    /// </summary>
    public class CyritraSaveConfig : MelderiaNetMsg
    {
        public const int OP_CODE = 0x12;

        public override int OpCode { get { return OP_CODE; } }

        public byte[] config;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
