namespace SytaDor.Adcc
{
    /// <summary>
    /// Echo user in the legacy (ASCII) encoding.
    /// </summary>
    public class EchoUserLegacy : EchoUser
    {
        public EchoUserLegacy()
        {
        }

        /// <summary>
        /// Converts an i18n user to a legacy user
        /// </summary>
        public EchoUserLegacy(EchoUserI18N user)
            : base(user)
        {
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
