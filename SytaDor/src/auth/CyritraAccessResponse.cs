/*
 * Message with opcode 120 whose single flag, AuthorizedConnection, defaults to false until set.
 * Accept dispatches to this type's visitor overload.
 */
namespace SytaDor.auth
{
	/// <summary>
	/// summary description for CyritraAccessResponse.
	/// </summary>
	public class CyritraAccessResponse : MelderiaNetMsg
	{
		public bool AuthorizedConnection;

		public const int OP_CODE = 120;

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
