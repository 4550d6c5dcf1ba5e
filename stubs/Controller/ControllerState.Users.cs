// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Collections.Generic;
using System.Linq;
using SytaDor;
using SytaDor.auth;

namespace ControllerStandIn
{
    /// <summary>
    /// The site's registration (users and groups, one id space), the sites of the multi-site
    /// network and the user role file.
    /// </summary>
    public partial class ControllerState
    {
        private readonly List<MelderiaUnitRecord> unitRecords = new List<MelderiaUnitRecord>();
        private List<MelderiaSite> sites;
        private MelderiaUserRoleFileLegacy userRoleFile = DefaultUserRoleFile();

        /// <summary>
        /// The registered users and groups; lock the list while using it.
        /// </summary>
        public List<MelderiaUnitRecord> UnitRecords
        {
            get { return unitRecords; }
        }

        /// <summary>
        /// The sites of the network, at first only this one; lock the list while using it.
        /// </summary>
        public List<MelderiaSite> Sites
        {
            get
            {
                lock (unitRecords)
                {
                    if (sites == null)
                    {
                        sites = new List<MelderiaSite> { new MelderiaSite { SiteNumber = SiteId } };
                    }
                    return sites;
                }
            }
        }

        public MelderiaUserRoleFileLegacy UserRoleFile
        {
            get { lock (unitRecords) { return userRoleFile; } }
            set { lock (unitRecords) { userRoleFile = value; } }
        }

        /// <summary>
        /// Whether the role file lets the logged-in user's role send a message of this op code.
        /// </summary>
        public bool IsPermitted(int opCode)
        {
            string roleName = UserRole.ToString();
            return UserRoleFile.UserRoles.Any(r => r.RoleName == roleName && r.OpCodes.Contains(opCode));
        }

        /// <summary>
        /// The administrator may change users, groups, sites and roles; the manager users and
        /// groups; the accountant users; the monitor nothing.
        /// </summary>
        private static MelderiaUserRoleFileLegacy DefaultUserRoleFile()
        {
            int[] users =
            {
                CyritraNewUser.OP_CODE, CyritraAddUser.OP_CODE, CyritraSaveUser.OP_CODE, CyritraRemoveUser.OP_CODE,
                CyritraDeleteUser.OP_CODE
            };
            int[] groups =
            {
                CyritraNewGroup.OP_CODE, CyritraAddGroup.OP_CODE, CyritraSaveGroup.OP_CODE, CyritraRemoveGroup.OP_CODE,
                CyritraDeleteGroup.OP_CODE
            };
            int[] sitesAndRoles =
            {
                CyritraNewSite.OP_CODE, CyritraSaveSite.OP_CODE, CyritraDeleteSite.OP_CODE, CyritraRemoveMultiSites.OP_CODE,
                CyritraUserRolesSave.OP_CODE, CyritraUserRolesSaveI18N.OP_CODE
            };
            MelderiaUserRoleFileLegacy file = new MelderiaUserRoleFileLegacy();
            file.UserRoles.AddLast(new MelderiaUserRoleLegacy { RoleName = "ADMIN", OpCodes = users.Concat(groups).Concat(sitesAndRoles).ToList() });
            file.UserRoles.AddLast(new MelderiaUserRoleLegacy { RoleName = "MANAGER", OpCodes = users.Concat(groups).ToList() });
            file.UserRoles.AddLast(new MelderiaUserRoleLegacy { RoleName = "ACCOUNTANT", OpCodes = users.ToList() });
            file.UserRoles.AddLast(new MelderiaUserRoleLegacy { RoleName = "MONITOR" });
            return file;
        }
    }
}
