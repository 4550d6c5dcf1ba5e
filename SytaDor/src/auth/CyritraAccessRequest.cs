/*
 * Message with op code 0x77 that carries a token string; the token starts empty rather than null
 * until the sender sets it.
 */
namespace SytaDor.auth
{
    public class CyritraAccessRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0x77;

        public string Token = "";

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
