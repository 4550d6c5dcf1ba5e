/*
 * Real-time message with op code 0x48 holding a resource type, a RepeaterStatus peer mode and an
 * exit-mode flag; PM_PEER_STATUS_MASK covers the top two bits of a byte.
 */
namespace SytaDor.rtd
{
	public class CyritraResourceAddedRtd : MelderiaRtdMsg
	{
		public new const int OP_CODE = 0x48;
		public int ResourceType;
		public RepeaterStatus PeerMode;
		public bool isExitMode;
		public const int PM_PEER_STATUS_MASK = 0xC0;
		public override int OpCode { get { return OP_CODE; } }
		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
