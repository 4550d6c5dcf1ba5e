namespace SytaDor
{
    public class CyritraTimeSet : MelderiaNetMsg
    {
        public const int OP_CODE = 0x5A;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// The time to set the site's clock to, in milliseconds since 1970-01-01 UTC.
        /// </summary>
        public long Time;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
