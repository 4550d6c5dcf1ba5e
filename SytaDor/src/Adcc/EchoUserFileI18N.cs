/*
 * Message element wrapping an initially empty I18N user list for visitor dispatch.
 */
namespace SytaDor.Adcc
{
    public class EchoUserFileI18N : IMelderiaNetMsgElement
    {
        public EchoUserListI18N EchoUserList = new EchoUserListI18N();

        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
