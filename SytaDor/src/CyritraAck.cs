namespace SytaDor
{
    /// <summary>
    /// The generic positive reply; it carries the MessageId of the request.
    /// </summary>
    public class CyritraAck : MelderiaNetMsg
    {
        public const int OP_CODE = 0xFFFE;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
