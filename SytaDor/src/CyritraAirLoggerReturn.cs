namespace SytaDor
{
    public class CyritraAirLoggerReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x60;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// The site's air-time log as the controller keeps it: MelderiaAirLogRecord after
        /// MelderiaAirLogRecord.
        /// </summary>
        public byte[] Log;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
