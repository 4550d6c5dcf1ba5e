/*
 * Message with op code 0x35 carrying a file name, which is empty by default, for visitor dispatch.
 */
namespace SytaDor
{
	public class CyritraFirmwareUpgrade : MelderiaNetMsg
	{
		public new const int OP_CODE = 0x35;
		public string FileName = "";
		public override int OpCode { get { return OP_CODE; } }
		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
