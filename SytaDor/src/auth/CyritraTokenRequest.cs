namespace SytaDor.auth
{
    /// <summary>
    /// Requests a Token for Client/Server Role verification based on existing role
    /// </summary>
    public class CyritraTokenRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 115;
        public override int OpCode { get { return OP_CODE; } }

        public string Username { get; set; }
        public string EncryptedPassword { get; set; }

        /// <summary>
        /// Sets nothing, so Username and EncryptedPassword start as null until assigned.
        /// </summary>
        public CyritraTokenRequest()
            : base()
        {

        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
