namespace SytaDor
{
	/// <summary>
	/// [N]aples [N]etwork [M]essage [C]opy
	///  Copy subscriber registration from one site to another
	/// </summary>
	public class CyritraCopySuReg : MelderiaNetMsg
	{
		/** Site to copy from */
		public int FromSite;
		/** Site to copy to */
		public int ToSite;
		
		/// <summary>
		/// Naples Network Message [Copy]
		/// </summary>
		public const int OP_CODE = 83;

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
