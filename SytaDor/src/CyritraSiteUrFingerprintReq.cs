/*
 * Request with opcode 193 and no payload. Accept dispatches it to the visitor overload for this
 * class, and the public constructor allows plain construction.
 */
namespace SytaDor
{
	/// <summary>
	/// summary description for CyritraSiteUrFingerprintReq.
	/// </summary>
	public class CyritraSiteUrFingerprintReq : MelderiaNetMsg
	{
		public CyritraSiteUrFingerprintReq()
		{}
		public const int OP_CODE = 193;
		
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
