namespace SytaDor
{
    /// <summary>
    /// The site configuration blob that MelderiaConfig reads.
    /// </summary>
    public class CyritraConfigReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x11;

        public override int OpCode { get { return OP_CODE; } }

        public byte[] config;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
