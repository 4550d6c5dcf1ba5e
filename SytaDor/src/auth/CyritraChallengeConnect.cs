namespace SytaDor.auth
{
    /// <summary>
    /// Opens the login: the controller answers with a challenge.
    /// </summary>
    public class CyritraChallengeConnect : MelderiaNetMsg
    {
        public const int OP_CODE = 0x6F;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
