/*
 * Message with op code 0x7B carrying a version number that starts at 1 and a granted user role
 * that starts at MONITOR; it also exposes a constant MAGIC_NUMBER of 0xFF.
 */
using System;
using Translator;

using SytaDor.Util;
using SytaDor.UserRole;
using Trident;

namespace SytaDor.auth
{
    public class CyritraSignedUserRoleResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x7B;
        public const int MAGIC_NUMBER = 0xFF;

        public int Version = 1;
        public UserRolesEnum AccessUserRole = UserRolesEnum.MONITOR;

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
