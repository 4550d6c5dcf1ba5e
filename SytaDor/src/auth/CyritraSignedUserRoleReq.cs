namespace SytaDor.auth
{
    public class CyritraSignedUserRoleReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x7A;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// Starts empty rather than null until a user name is set.
        /// </summary>
        public string userName = "";

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
