/*
 * Three messages for user roles: a request (0x8082) with no payload, a response (0x8083) holding a
 * localized role file created in its constructor, and a save message (0x8084) that reuses the
 * response's role file. The save class hides OP_CODE with new and overrides OpCode. Its Accept
 * casts itself to the response type, so a visitor handles saves through the response's Visit
 * overload.
 */
using SytaDor.Util;
using Trident;
using SytaDor.UserRole;


namespace SytaDor.auth
{
    public class CyritraUserRolesRespI18N : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8083;

        public MelderiaUserRoleFileI18N UserRoleFile { get; set; }


        public CyritraUserRolesRespI18N()
        {
            UserRoleFile = new MelderiaUserRoleFileI18N();
        }
        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    public class CyritraUserRolesSaveI18N : CyritraUserRolesRespI18N
    {
        public new const int OP_CODE = 0x8084;

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit((CyritraUserRolesRespI18N)this);
        }

    }

    public class CyritraUserRolesReqI18N : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8082;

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
