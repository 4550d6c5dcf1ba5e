/*
 * Message with op code 0xA9 holding a user id and a site number behind plain get/set properties;
 * Accept passes it to the matching Visit overload.
 */
namespace SytaDor
{
	public class CyritraFindUserResponse : MelderiaNetMsg
	{
		public new const int OP_CODE = 0xA9;
		
		int userId;
		int siteNo;
		
		public int UserId
		{
			get { return userId; }
			set { userId = value; }
		}
		
		public int SiteNumber
		{
			get { return siteNo; }
			set { siteNo = value; }
		}
		
		public override int OpCode { get { return OP_CODE; } }
		public override void Accept(IMelderiaNetMsgElementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
