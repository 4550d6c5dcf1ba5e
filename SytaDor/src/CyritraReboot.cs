namespace SytaDor
{
	/// <summary>
	/// [N]aples [N]etwork [M]essage [Reboot]
	///  incoming reboot message
	/// </summary>
	public class CyritraReboot : MelderiaNetMsg
	{
		/// <summary>
		/// Reboot carries no body; the opcode alone identifies it.
		/// </summary>
		public const int OP_CODE = 51;
		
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
