/*
 * Request with opcode 170 and no fields of its own. Accept hands it to the visitor overload that
 * takes this type.
 */
namespace SytaDor
{
	/// <summary>
	/// summary description for CyritraSwitchControllerRequest.
	/// </summary>
	public class CyritraSwitchControllerRequest : MelderiaNetMsg
	{
		public const int OP_CODE = 170;

		public CyritraSwitchControllerRequest()
		{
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
