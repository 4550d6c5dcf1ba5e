namespace SytaDor.Adcc
{
    /// <summary>
    /// A user of the controller's user list; EchoUserI18N and EchoUserLegacy differ in how the
    /// controller encodes it.
    /// </summary>
    public abstract class EchoUser : IMelderiaNetMsgElement
    {
        protected EchoUser()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected EchoUser(EchoUser copyUser)
        {
        }

        public abstract void Accept(IMelderiaNetMsgElementVisitor visitor);
    }

    /// <summary>
    /// How the role names of a user are encoded.
    /// </summary>
    public enum RoleEncodingType
    {
        SmallAscii,
        Utf8
    }
}
