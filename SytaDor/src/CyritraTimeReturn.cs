namespace SytaDor
{
    public class CyritraTimeReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x59;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// The site's clock, in milliseconds since 1970-01-01 UTC.
        /// </summary>
        public long Time;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
