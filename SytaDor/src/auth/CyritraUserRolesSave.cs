namespace SytaDor.auth
{
    public class CyritraUserRolesSave : MelderiaNetMsg
    {
        public const int OP_CODE = 0x84;

        /// <summary>
        /// Starts as a new role file rather than null.
        /// </summary>
        public MelderiaUserRoleFileLegacy UserRoleFile = new MelderiaUserRoleFileLegacy();

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
