namespace SytaDor.smtp
{
    /// <summary>
    /// This CyritraSmtpSettingsRequest is used to send a request for the settings set in the outgoing settings
    /// of the email server user interface.
    /// </summary>
    public class CyritraSmtpSettingsRequest : MelderiaNetMsg
    {
        /// <summary>
        /// A request with no payload; the settings come back in a separate response.
        /// </summary>
        public const int OP_CODE = 0x9e;
        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
