/*
 * Message with op code 0x19 carrying one group id, which the second constructor copies from a
 * MelderiaUnitRecord's Id; dispatched through Accept.
 */
namespace SytaDor
{
	public class CyritraDeleteGroup : MelderiaNetMsg
	{
		public new const int OP_CODE = 0x19;
		public int groupId;
		public CyritraDeleteGroup() : base() { }
		public CyritraDeleteGroup(MelderiaUnitRecord r) : base() { this.groupId = r.Id; }
		public override int OpCode { get { return OP_CODE; } }
		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
