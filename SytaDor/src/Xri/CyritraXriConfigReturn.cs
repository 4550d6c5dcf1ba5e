namespace SytaDor.Xri
{
    public class CyritraXriConfigReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8011;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// Null until set, since no constructor fills it in.
        /// </summary>
        public byte[] config;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
