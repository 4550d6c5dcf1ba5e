namespace SytaDor.auth
{
    /// <summary>
    /// One entry of the legacy user role file.
    /// </summary>
    public class MelderiaUserRoleLegacy : IMelderiaNetMsgElement
    {
        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
