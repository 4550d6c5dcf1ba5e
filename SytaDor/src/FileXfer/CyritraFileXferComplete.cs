/*
 * Message with opcode 136 that names the finished transfer through a public Tuuid fileId. The
 * field keeps its default until assigned.
 */
namespace SytaDor.FileXfer
{
	/// <summary>
	/// CyritraFileXferComplete
	/// </summary>
	public class CyritraFileXferComplete : MelderiaNetMsg
	{
		public const int OP_CODE = 136;

		public Tuuid fileId;
		
		public CyritraFileXferComplete()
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
