
/*
 * Message with op code 0x8e that carries one MelderiaSu record and dispatches itself to the
 * visitor's Visit overload for its type.
 */
namespace SytaDor
{
	public class CyritraAddUser : MelderiaNetMsg
	{
		public new const int OP_CODE = 0x8e;
		public CyritraAddUser() : base() { }
		public CyritraAddUser(MelderiaSu record) : base() { this.Record = record; }
		public MelderiaSu Record { get; set; }
		public override int OpCode { get { return OP_CODE; } }
		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
