/*
 * Message with opcode 81 that pairs a user ID with a record-disabled flag. Both are public fields,
 * defaulting to 0 and false.
 */
namespace SytaDor
{
	/// <summary>
	/// summary description for CyritraUserStatus.
	/// </summary>
	public class CyritraUserStatus : MelderiaNetMsg
	{
		public int UserID;
        public bool RecordDisabled;

		public CyritraUserStatus()
		{
		}

        public const int OP_CODE = 81;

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
