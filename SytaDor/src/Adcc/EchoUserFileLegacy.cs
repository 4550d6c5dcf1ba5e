/*
 * Message element holding one EchoUserListLegacy, created empty with the instance, and handing
 * itself to a visitor through Accept.
 */
namespace SytaDor.Adcc
{
    public class EchoUserFileLegacy : IMelderiaNetMsgElement
    {
        #region Public Members
        public EchoUserListLegacy EchoUserList = new EchoUserListLegacy();

        #endregion

        #region Public Methods
        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
        #endregion
    }
}
