/*
 * Message with op code 0xC2 carrying a site number, a length and a raw record byte array; Len is
 * set separately from recs.
 */
namespace SytaDor
{
	public class CyritraSiteUrFingerprintResp : MelderiaNetMsg
	{
		public new const int OP_CODE = 0xC2;
		public int SiteNo { get; set; }
		public int Len { get; set; }
		public byte[] recs;
		public override int OpCode { get { return OP_CODE; } }
		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
