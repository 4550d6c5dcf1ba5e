/*
 * Message with op code 0x201 carrying the user list in its legacy file form; Accept dispatches it
 * to the visitor.
 */
namespace SytaDor.Adcc
{
    /// <summary>
    /// The user list (legacy encoding).
    /// </summary>
    public class CyritraUserListResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0x201;

        public override int OpCode { get { return OP_CODE; } }

        public EchoUserFileLegacy EchoUserFile = new EchoUserFileLegacy();

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
