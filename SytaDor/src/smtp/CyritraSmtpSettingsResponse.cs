/*
 * Message with opcode 159 that wraps one MelderiaSmtpSettings object.
 */
namespace SytaDor.smtp
{
	/// <summary>
	/// summary description for CyritraSmtpSettingsResponse.
	/// </summary>
	public class CyritraSmtpSettingsResponse : MelderiaNetMsg
	{
        public const int OP_CODE = 159;

        /// <summary>
        /// Created with default settings, so SmtpSettings is non-null unless a caller assigns null.
        /// The setter replaces the object rather than copying its fields.
        /// </summary>
        private MelderiaSmtpSettings settings = new MelderiaSmtpSettings();

		public CyritraSmtpSettingsResponse()		{		}

	    public MelderiaSmtpSettings SmtpSettings
	    {
            get { return settings; }
            set { settings = value; }
	    }

		override public int OpCode
		{
			get
			{
				return OP_CODE;
			}
		}

		override public void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
