/*
 * Message with opcode 157 that carries a single fault index. It can be built empty and filled
 * through FaultIndex, or given the index in the constructor. Accept routes it to the visitor.
 */
namespace SytaDor.AlertsAlarms
{
	/// <summary>
	/// summary description for CyritraAlertClearRequest.
	/// </summary>
	public class CyritraAlertClearRequest : MelderiaNetMsg
	{
		public const int OP_CODE = 157;

		private int faultIndex;
		public int FaultIndex
		{
			get { return faultIndex; }
			set { faultIndex = value; }
		}

		public CyritraAlertClearRequest()
		{
		}

		public CyritraAlertClearRequest(int faultIndex)
		{
			this.faultIndex = faultIndex;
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
