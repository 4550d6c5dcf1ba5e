/*
 * Network message with op code 113 carrying an 8-byte array for the encrypted challenge code;
 * Accept routes it to the visitor.
 */
namespace SytaDor.auth
{
    public class CyritraChallengeAnswer : MelderiaNetMsg
    {
        public const int OP_CODE = 113;
        public override int OpCode { get { return OP_CODE; } }

        public byte[] EncryptedChallengeCode = new byte[8];

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
