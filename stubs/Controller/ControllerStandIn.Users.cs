// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using SytaDor;
using SytaDor.auth;

namespace ControllerStandIn
{
    /// <summary>
    /// User registration (users and groups), find user, user status and the user role file. A
    /// change the role file does not grant the user's role is refused (NAK_NO_PRIVILEGE).
    /// </summary>
    public partial class ControllerStandIn
    {
        /// <summary>
        /// NakReasonCode for a request whose record is missing or already taken.
        /// </summary>
        public const int NAK_REJECTED = 2;

        private MelderiaNetMsg Handle(Session session, CyritraGetUser request)
        {
            CyritraUserReturn reply = new CyritraUserReturn();
            lock (State.UnitRecords)
            {
                reply.Records.AddRange(State.UnitRecords.OrderBy(r => r.Id));
            }
            return reply;
        }

        private MelderiaNetMsg Handle(Session session, CyritraNewUser request)
        {
            return NewUnitRecord(session, request, new MelderiaSu());
        }

        private MelderiaNetMsg Handle(Session session, CyritraNewGroup request)
        {
            return NewUnitRecord(session, request, new MelderiaGroup());
        }

        private MelderiaNetMsg Handle(Session session, CyritraAddUser request)
        {
            return AddUnitRecord(session, request, request.Record);
        }

        private MelderiaNetMsg Handle(Session session, CyritraAddGroup request)
        {
            return AddUnitRecord(session, request, request.Record);
        }

        private MelderiaNetMsg Handle(Session session, CyritraSaveUser request)
        {
            return SaveUnitRecord(request, request.Record);
        }

        private MelderiaNetMsg Handle(Session session, CyritraSaveGroup request)
        {
            return SaveUnitRecord(request, request.Record);
        }

        private MelderiaNetMsg Handle(Session session, CyritraDeleteUser request)
        {
            return DeleteUnitRecord(request, request.userId, typeof(MelderiaSu));
        }

        private MelderiaNetMsg Handle(Session session, CyritraDeleteGroup request)
        {
            return DeleteUnitRecord(request, request.groupId, typeof(MelderiaGroup));
        }

        private MelderiaNetMsg Handle(Session session, CyritraRemoveUser request)
        {
            return GiveBackUnitId(session, request, request.userId);
        }

        private MelderiaNetMsg Handle(Session session, CyritraRemoveGroup request)
        {
            return GiveBackUnitId(session, request, request.groupId);
        }

        /// <summary>
        /// A registered user is on this site; an unknown one is found nowhere (site 0).
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraFindUserRequest request)
        {
            return new CyritraFindUserResponse { UserId = request.UserId, SiteNumber = FindUser(request.UserId) != null ? State.SiteId : 0 };
        }

        private MelderiaNetMsg Handle(Session session, CyritraUserStatus request)
        {
            MelderiaSu user = FindUser(request.UserID);
            if (user == null)
            {
                return new CyritraNak { NakReasonCode = NAK_REJECTED };
            }
            return new CyritraUserStatus { UserID = user.Id, RecordDisabled = user.Disabled };
        }

        private MelderiaNetMsg Handle(Session session, CyritraUserRolesReq request)
        {
            return new CyritraUserRolesResp { UserRoleFile = State.UserRoleFile };
        }

        /// <summary>
        /// Only the XRI controller keeps the I18N role file; the CP controller knows the legacy one.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraUserRolesReqI18N request)
        {
            if (!State.IsXri)
            {
                return new CyritraNak { NakReasonCode = NAK_NOT_SUPPORTED };
            }
            CyritraUserRolesRespI18N reply = new CyritraUserRolesRespI18N();
            reply.UserRoleFile.OpCodes = State.UserRoleFile.OpCodes.ToList();
            foreach (MelderiaUserRoleLegacy role in State.UserRoleFile.UserRoles)
            {
                reply.UserRoleFile.UserRoles.AddLast(new MelderiaUserRoleI18N { RoleName = role.RoleName, OpCodes = role.OpCodes.ToList() });
            }
            return reply;
        }

        private MelderiaNetMsg Handle(Session session, CyritraUserRolesSave request)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            request.UserRoleFile.ModifiedDate = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            State.UserRoleFile = request.UserRoleFile;
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraUserRolesSaveI18N request)
        {
            if (!State.IsXri)
            {
                return new CyritraNak { NakReasonCode = NAK_NOT_SUPPORTED };
            }
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            MelderiaUserRoleFileLegacy file = new MelderiaUserRoleFileLegacy
            {
                ModifiedDate = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds,
                OpCodes = request.UserRoleFile.OpCodes
            };
            foreach (MelderiaUserRoleI18N role in request.UserRoleFile.UserRoles)
            {
                file.UserRoles.AddLast(new MelderiaUserRoleLegacy { RoleName = role.RoleName, OpCodes = role.OpCodes.ToList() });
            }
            State.UserRoleFile = file;
            return new CyritraAck();
        }

        private MelderiaSu FindUser(int userId)
        {
            lock (State.UnitRecords)
            {
                return State.UnitRecords.OfType<MelderiaSu>().FirstOrDefault(r => r.Id == userId);
            }
        }

        /// <summary>
        /// Gives the next free id (above every registered and every given id) to this program,
        /// in a blank record that is kept once the program adds it.
        /// </summary>
        private MelderiaNetMsg NewUnitRecord(Session session, MelderiaNetMsg request, MelderiaUnitRecord record)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.UnitRecords)
            {
                IEnumerable<int> taken = State.UnitRecords.Select(r => r.Id).Concat(Sessions.SelectMany(s => s.ReservedUnitIds));
                record.Id = taken.DefaultIfEmpty(0).Max() + 1;
                session.ReservedUnitIds.Add(record.Id);
            }
            CyritraUserReturn reply = new CyritraUserReturn();
            reply.Records.Add(record);
            return reply;
        }

        private MelderiaNetMsg AddUnitRecord(Session session, MelderiaNetMsg request, MelderiaUnitRecord record)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.UnitRecords)
            {
                if (State.UnitRecords.Any(r => r.Id == record.Id))
                {
                    return new CyritraNak { NakReasonCode = NAK_REJECTED };
                }
                session.ReservedUnitIds.Remove(record.Id);
                State.UnitRecords.Add(record);
            }
            return new CyritraAck();
        }

        private MelderiaNetMsg SaveUnitRecord(MelderiaNetMsg request, MelderiaUnitRecord record)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.UnitRecords)
            {
                int index = State.UnitRecords.FindIndex(r => r.Id == record.Id && r.GetType() == record.GetType());
                if (index < 0)
                {
                    return new CyritraNak { NakReasonCode = NAK_REJECTED };
                }
                State.UnitRecords[index] = record;
            }
            return new CyritraAck();
        }

        private MelderiaNetMsg DeleteUnitRecord(MelderiaNetMsg request, int id, Type recordType)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.UnitRecords)
            {
                if (State.UnitRecords.RemoveAll(r => r.Id == id && recordType.IsInstanceOfType(r)) == 0)
                {
                    return new CyritraNak { NakReasonCode = NAK_REJECTED };
                }
            }
            return new CyritraAck();
        }

        private MelderiaNetMsg GiveBackUnitId(Session session, MelderiaNetMsg request, int id)
        {
            if (!State.IsPermitted(request.OpCode))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            lock (State.UnitRecords)
            {
                if (!session.ReservedUnitIds.Remove(id))
                {
                    return new CyritraNak { NakReasonCode = NAK_REJECTED };
                }
            }
            return new CyritraAck();
        }
    }
}
