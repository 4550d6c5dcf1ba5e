using SytaDor;

namespace SytaDor.Features
{
	/// <summary>
	/// class CyritraFeaturesResp
	/// </summary>
	public class CyritraFeaturesResp : MelderiaNetMsg
	{		
		/// <summary>
		/// opcode
		/// </summary>
		public const int OP_CODE = 125;
				
		/// <summary>
		/// legacy features
		/// </summary>
		public MelderiaLegacyFeatures LegacyFeatures = new MelderiaLegacyFeatures();

			
		/// <summary>
		/// opcode
		/// </summary>
		override public int OpCode
		{
			get
			{
				return OP_CODE;
			}
		}
		/// <summary>
		/// visitor method
		/// </summary>
		/// <param name="visitor"></param>
		override public void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
