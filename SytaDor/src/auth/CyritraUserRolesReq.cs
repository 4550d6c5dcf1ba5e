namespace SytaDor.auth
{
    /// <summary>
    /// A user roles request with no data fields of its own.
    /// </summary>
    public class CyritraUserRolesReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x82;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
