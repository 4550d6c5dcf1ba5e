/*
 * Message with op code 0x8201 that carries an EchoUserFileI18N, created empty with the message,
 * and hands itself to the visitor's matching Visit overload.
 */
namespace SytaDor.Adcc
{
    public class CyritraUserListResponseI18N : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8201;

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public EchoUserFileI18N EchoUserFile = new EchoUserFileI18N();

    }
}
