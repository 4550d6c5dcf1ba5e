/*
 * Message with op code 0xBF holding a site number, a BtStatus and a percent value stored without
 * range checks, dispatched through Accept.
 */
using SytaDor.Util.ComEnum;

namespace SytaDor
{
	public class CyritraBlockTransferStatus : MelderiaNetMsg
	{
		public new const int OP_CODE = 0xBF;
		public int SiteNo { get; set; }

		public BtStatus Status { get; set; }
		
		public int PercentComplete { get; set; }
		public override int OpCode { get { return OP_CODE; } }
		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
