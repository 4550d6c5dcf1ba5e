/*
 * Message with opcode 88 and no fields. Its Accept dispatches to the visitor overload for this
 * class.
 */
namespace SytaDor
{
	/// <summary>
	/// summary description for CyritraTimeGet.
	/// </summary>
	public class CyritraTimeGet : MelderiaNetMsg
	{
		public const int OP_CODE = 88;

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
