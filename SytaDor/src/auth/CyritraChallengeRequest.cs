namespace SytaDor.auth
{
    /// <summary>
    /// The challenge the client must answer with the Tea-encrypted code.
    /// </summary>
    public class CyritraChallengeRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0x70;

        public override int OpCode { get { return OP_CODE; } }

        public byte[] ChallengeCode = new byte[8];

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
