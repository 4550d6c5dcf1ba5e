/*
 * Same fields as the added message, but reports op code 0x49.
 */
namespace SytaDor.rtd
{
	public class CyritraResourceRemovedRtd : CyritraResourceAddedRtd
	{
		public new const int OP_CODE = 0x49;
		public override int OpCode { get { return OP_CODE; } }
	}
}
