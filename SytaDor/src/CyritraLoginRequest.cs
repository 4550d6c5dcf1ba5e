/*
 * Message with op code 0xE000 that wraps one EchoConnectorLoginCredentials object. The
 * parameterless constructor leaves the credentials null until the property is set. Accept calls
 * the visitor's overload for this type.
 */
using SytaDor.Encryption;


namespace SytaDor
{
	public class CyritraLoginRequest : MelderiaNetMsg
	{
		public new const int OP_CODE = 0xE000;
		
		private EchoConnectorLoginCredentials loginCredentials;

		public override int OpCode { get { return OP_CODE; } }
		
		public EchoConnectorLoginCredentials LoginCredentials
		{
			get { return loginCredentials; }
			set { loginCredentials = value; }
		}

		public CyritraLoginRequest() : base() { }
		public CyritraLoginRequest(EchoConnectorLoginCredentials loginCredentials) : base() { this.loginCredentials = loginCredentials; }

		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
