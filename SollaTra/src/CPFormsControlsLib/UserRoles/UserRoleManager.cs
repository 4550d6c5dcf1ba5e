using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.auth;
using SytaDor.Connections;
using SytaDor.UserRole;

namespace CPFormsControlsLib.UserRoles
{
    /// <summary>
    /// The site's user role file (Site Control > User Roles): which roles may send which op
    /// codes, one row per op code and one column per role.
    /// </summary>
    public partial class UserRoleManager : Form
    {
        private readonly MelderiaNetConnection netConnection;

        /// <summary>
        /// The role file as read: the I18N one when the controller knows it, otherwise the legacy
        /// one. Save sends it back with the op codes of its roles taken from the grid.
        /// </summary>
        private MelderiaUserRoleFileI18N fileI18N;
        private MelderiaUserRoleFileLegacy fileLegacy;

        /// <summary>
        /// The op code list of each role of the file, in column order.
        /// </summary>
        private readonly List<List<int>> roleOpCodes = new List<List<int>>();

        /// <summary>
        /// Every op code of the file, one row each, also one that no role holds.
        /// </summary>
        private List<int> fileOpCodes;

        public UserRoleManager(MelderiaNetConnection netConnection)
        {
            InitializeComponent();
            this.netConnection = netConnection;
        }

        private void UserRoleManager_Shown(object sender, EventArgs e)
        {
            CyritraTrans trans = new CyritraTrans(netConnection.Con);
            MelderiaNetMsg reply = trans.SendWait(new CyritraUserRolesReqI18N());
            CyritraUserRolesRespI18N responseI18N = reply as CyritraUserRolesRespI18N;
            if (responseI18N != null)
            {
                fileI18N = responseI18N.UserRoleFile;
                fileOpCodes = fileI18N.OpCodes;
                foreach (MelderiaUserRoleI18N role in fileI18N.UserRoles)
                {
                    AddRole(role.RoleName, role.OpCodes);
                }
            }
            else
            {
                reply = trans.SendWait(new CyritraUserRolesReq());
                CyritraUserRolesResp response = reply as CyritraUserRolesResp;
                if (response == null)
                {
                    RefusalMessage.Show(this, reply);
                    Close();
                    return;
                }
                fileLegacy = response.UserRoleFile;
                fileOpCodes = fileLegacy.OpCodes;
                foreach (MelderiaUserRoleLegacy role in fileLegacy.UserRoles)
                {
                    AddRole(role.RoleName, role.OpCodes);
                }
            }

            foreach (int opCode in roleOpCodes.SelectMany(opCodes => opCodes).Concat(fileOpCodes).Distinct().OrderBy(opCode => opCode))
            {
                List<object> cells = new List<object> { "0x" + opCode.ToString("X4") };
                cells.AddRange(roleOpCodes.Select(opCodes => (object)opCodes.Contains(opCode)));
                dgvRoles.Rows[dgvRoles.Rows.Add(cells.ToArray())].Tag = opCode;
            }
        }

        private void AddRole(string roleName, List<int> opCodes)
        {
            roleOpCodes.Add(opCodes);
            dgvRoles.Columns.Add(new DataGridViewCheckBoxColumn
            {
                Name = roleName,
                HeaderText = UserRoleConverter.GetRoleFromUsEngString(roleName).Description(),
                Width = 100
            });
        }

        private void dgvRoles_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box keeps its new value uncommitted until the cell is left.
            dgvRoles.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvRoles.EndEdit();
            fileOpCodes.Clear();
            fileOpCodes.AddRange(dgvRoles.Rows.Cast<DataGridViewRow>().Select(row => (int)row.Tag));
            for (int role = 0; role < roleOpCodes.Count; role++)
            {
                roleOpCodes[role].Clear();
                foreach (DataGridViewRow row in dgvRoles.Rows)
                {
                    if (Equals(row.Cells[role + 1].Value, true))
                    {
                        roleOpCodes[role].Add((int)row.Tag);
                    }
                }
            }
            MelderiaNetMsg request = fileI18N != null
                ? (MelderiaNetMsg)new CyritraUserRolesSaveI18N { UserRoleFile = fileI18N }
                : new CyritraUserRolesSave { UserRoleFile = fileLegacy };
            MelderiaNetMsg reply = new CyritraTrans(netConnection.Con).SendWait(request);
            if (!(reply is CyritraAck))
            {
                RefusalMessage.Show(this, reply);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
