namespace SytaDor.Xri
{
    /// <summary>
    /// A call log request with no data fields of its own.
    /// </summary>
    public class CyritraXriCallLogRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8008;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
