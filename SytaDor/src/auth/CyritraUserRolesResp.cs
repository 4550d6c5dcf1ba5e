/*
 * Message with op code 0x83 holding a MelderiaUserRoleFileLegacy. The constructor creates a new
 * one, so UserRoleFile is not null until a caller replaces it. Accept dispatches to the visitor.
 */
using System.Linq;

namespace SytaDor.auth
{
    public class CyritraUserRolesResp : MelderiaNetMsg
    {
        public new const int OP_CODE = 0x83;

        /// <summary>
        /// Simply stores the roles and its permissions received from XRT
        /// </summary>
        public MelderiaUserRoleFileLegacy UserRoleFile { get; set; }

        public CyritraUserRolesResp()
            : base()
        {
            this.UserRoleFile = new MelderiaUserRoleFileLegacy();
        }

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
