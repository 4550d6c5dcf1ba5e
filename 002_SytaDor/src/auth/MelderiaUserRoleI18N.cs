namespace SytaDor.auth
{
    /// <summary>
    /// One entry of the I18N user role file.
    /// </summary>
    public class MelderiaUserRoleI18N : IMelderiaNetMsgElement
    {
        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
