/*
 * Message with op code 0x72 whose single flag, ChallengeAccepted, defaults to false; the region
 * holds the two members it overrides from MelderiaNetMsg.
 */
namespace SytaDor.auth
{
    public class CyritraChallengeResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0x72;

        public bool ChallengeAccepted;

        #region MelderiaNetMsg implementation

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion // MelderiaNetMsg implementation
    }
}
