namespace SytaDor
{
    /// <summary>
    /// The generic negative reply; it carries the MessageId of the request.
    /// </summary>
    public class CyritraNak : MelderiaNetMsg
    {
        public const int OP_CODE = 0xFFFF;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// Why the request was refused; 12 means the user lacks the privilege.
        /// </summary>
        public int NakReasonCode;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
