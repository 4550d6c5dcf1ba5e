/*
 * Message with opcode 116 that returns a token string, a version string and a TokenIssued flag.
 * Both strings start empty rather than null, and the flag starts false.
 */
namespace SytaDor.auth
{
	/// <summary>
	/// summary description for CyritraTokenResponse.
	/// </summary>
	public class CyritraTokenResponse : MelderiaNetMsg
	{
		public string Token = "";
        public string NetworkManagerVersion = "";
		public bool TokenIssued;
		public CyritraTokenResponse()
		{
		}

		public const int OP_CODE = 116;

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
