/*
 * MelderiaRtdMsg subclass with opcode 175 that carries one isLocked flag, false by default. Accept
 * dispatches to this type's visitor overload.
 */
namespace SytaDor.rtd
{
	/// <summary>
	/// summary description for CyritraRepeaterLocked.
	/// </summary>
	public class CyritraRepeaterLockedRtd : MelderiaRtdMsg
	{
        public const int OP_CODE = 175;		
		public CyritraRepeaterLockedRtd() 		{}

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

        public bool isLocked;
	}
}
