/*
 * Edits a site's users and groups in a grid and holds every change locally in three lists until
 * Save. Shown loads the records, and New asks the controller for a record that already has an id.
 * Editing Alias or Disabled marks a record changed. Delete queues saved records for deletion and
 * hands the ids of new records straight back. Save sends deletes, then adds, then saves, and then
 * reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;

namespace CPFormsControlsLib.UserReg
{
    /// <summary>
    /// The site's user registration (Settings > Users): its users and groups, with new, edited and
    /// deleted records kept here until Save sends them.
    /// </summary>
    public partial class UserRegForm : Form
    {
        private readonly MelderiaNetConnection netConnection;

        /// <summary>
        /// Records with an id the controller gave (CyritraNewUser/CyritraNewGroup) and not yet added.
        /// </summary>
        private readonly List<MelderiaUnitRecord> newRecords = new List<MelderiaUnitRecord>();
        /// <summary>
        /// Saved records whose Alias or Disabled was edited. A record is listed at most once, and
        /// never while it is in newRecords.
        /// </summary>
        private readonly List<MelderiaUnitRecord> changedRecords = new List<MelderiaUnitRecord>();
        /// <summary>
        /// Saved records taken out of the grid, waiting for Save to delete them on the controller.
        /// </summary>
        private readonly List<MelderiaUnitRecord> deletedRecords = new List<MelderiaUnitRecord>();

        public UserRegForm(MelderiaNetConnection netConnection)
        {
            InitializeComponent();
            this.netConnection = netConnection;
        }

        private void UserRegForm_Shown(object sender, EventArgs e)
        {
            LoadRecords();
        }

        /// <summary>
        /// A refused read leaves the grid as it is. A good read refills the grid and applies the
        /// search text again. The three lists are not touched here.
        /// </summary>
        private void LoadRecords()
        {
            MelderiaNetMsg reply = new CyritraTrans(netConnection.Con).SendWait(new CyritraGetUser());
            CyritraUserReturn userReturn = reply as CyritraUserReturn;
            if (userReturn == null)
            {
                RefusalMessage.Show(this, reply);
                return;
            }
            dgvUsers.Rows.Clear();
            foreach (MelderiaUnitRecord record in userReturn.Records)
            {
                AddRow(record);
            }
            FilterRows();
        }

        /// <summary>
        /// Only a user has the Disabled cell.
        /// </summary>
        private DataGridViewRow AddRow(MelderiaUnitRecord record)
        {
            MelderiaSu user = record as MelderiaSu;
            string type = Translator.Lang.GetString(user != null ? "@UserRegForm_KEY_1" : "@UserRegForm_KEY_2");
            // Rows.Add returns the index of the new row. A group gets false in the Disabled cell.
            DataGridViewRow row = dgvUsers.Rows[dgvUsers.Rows.Add(type, record.Id, record.Alias, user != null && user.Disabled)];
            row.Cells[colDisabled.Index].ReadOnly = user == null;
            // Every handler below reads the record from Tag, and FilterRows and Delete cast it
            // without a check.
            row.Tag = record;
            return row;
        }

        private void dgvUsers_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box keeps its new value uncommitted until the cell is left.
            if (dgvUsers.CurrentCell is DataGridViewCheckBoxCell)
            {
                // Committing at once raises CellValueChanged on the click itself, so the record
                // changes without the user having to leave the cell.
                dgvUsers.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvUsers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1, the column header row, has no record.
            MelderiaUnitRecord record = e.RowIndex >= 0 ? dgvUsers.Rows[e.RowIndex].Tag as MelderiaUnitRecord : null;
            if (record == null)
            {
                // The row is still being added.
                return;
            }
            object value = dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == colAlias.Index)
            {
                record.Alias = value == null ? "" : value.ToString();
            }
            else if (e.ColumnIndex == colDisabled.Index && record is MelderiaSu)
            {
                ((MelderiaSu)record).Disabled = value is bool && (bool)value;
            }
            // Save passes a new record itself to the add request, so its edits need no save
            // request of their own. The Contains checks keep changedRecords free of duplicates.
            if (!newRecords.Contains(record) && !changedRecords.Contains(record))
            {
                changedRecords.Add(record);
            }
        }

        private void btnNewUser_Click(object sender, EventArgs e)
        {
            NewRecord(new CyritraNewUser());
        }

        private void btnNewGroup_Click(object sender, EventArgs e)
        {
            NewRecord(new CyritraNewGroup());
        }

        private void NewRecord(MelderiaNetMsg request)
        {
            MelderiaNetMsg reply = new CyritraTrans(netConnection.Con).SendWait(request);
            CyritraUserReturn userReturn = reply as CyritraUserReturn;
            // A CyritraUserReturn with no records is treated as a refusal, and only the first of
            // several records is used.
            if (userReturn == null || userReturn.Records.Count == 0)
            {
                RefusalMessage.Show(this, reply);
                return;
            }
            MelderiaUnitRecord record = userReturn.Records[0];
            newRecords.Add(record);
            // Clearing the search shows every existing row. The new row is added after that filter
            // runs, so it is visible, and its Alias cell becomes current.
            tbSearch.Text = "";
            DataGridViewRow row = AddRow(record);
            dgvUsers.CurrentCell = row.Cells[colAlias.Index];
        }

        /// <summary>
        /// A new record gives its id back at once; a saved one is deleted by Save.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvUsers.SelectedRows)
            {
                rows.Add(row);
            }
            // Without a selection the current row is deleted, and with neither nothing happens.
            if (rows.Count == 0 && dgvUsers.CurrentRow != null)
            {
                rows.Add(dgvUsers.CurrentRow);
            }
            foreach (DataGridViewRow row in rows)
            {
                MelderiaUnitRecord record = (MelderiaUnitRecord)row.Tag;
                if (newRecords.Contains(record))
                {
                    // If the controller does not take the id back, deleting stops here. Rows
                    // earlier in the list are already gone, while this row and any later ones
                    // stay.
                    if (!Send(GiveBackMessage(record)))
                    {
                        return;
                    }
                    newRecords.Remove(record);
                }
                else
                {
                    // Pending edits are dropped, because the record will be deleted instead of
                    // saved.
                    changedRecords.Remove(record);
                    deletedRecords.Add(record);
                }
                dgvUsers.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Deletes, adds and saves; it stops at the first request the controller does not take,
        /// keeping what is left for another Save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // ToArray lets each loop remove sent records from the list it walks. For example, with
            // two new records, if the second add is refused, the first leaves newRecords and the
            // second stays. No changes are then sent and the grid is not reloaded.
            foreach (MelderiaUnitRecord record in deletedRecords.ToArray())
            {
                MelderiaNetMsg request = record is MelderiaSu ? (MelderiaNetMsg)new CyritraDeleteUser { userId = record.Id } : new CyritraDeleteGroup(record);
                if (!Send(request))
                {
                    return;
                }
                deletedRecords.Remove(record);
            }
            foreach (MelderiaUnitRecord record in newRecords.ToArray())
            {
                MelderiaNetMsg request = record is MelderiaSu ? (MelderiaNetMsg)new CyritraAddUser((MelderiaSu)record) : new CyritraAddGroup { Record = (MelderiaGroup)record };
                if (!Send(request))
                {
                    return;
                }
                newRecords.Remove(record);
            }
            foreach (MelderiaUnitRecord record in changedRecords.ToArray())
            {
                MelderiaNetMsg request = record is MelderiaSu ? (MelderiaNetMsg)new CyritraSaveUser { Record = (MelderiaSu)record } : new CyritraSaveGroup { Record = (MelderiaGroup)record };
                if (!Send(request))
                {
                    return;
                }
                changedRecords.Remove(record);
            }
            // This is reached only after every request was taken, when all three lists are empty.
            LoadRecords();
        }

        private bool Send(MelderiaNetMsg request)
        {
            MelderiaNetMsg reply = new CyritraTrans(netConnection.Con).SendWait(request);
            // Only a CyritraAck counts as taken. Any other reply is shown and reported as false.
            if (!(reply is CyritraAck))
            {
                RefusalMessage.Show(this, reply);
                return false;
            }
            return true;
        }

        private static MelderiaNetMsg GiveBackMessage(MelderiaUnitRecord record)
        {
            return record is MelderiaSu ? (MelderiaNetMsg)new CyritraRemoveUser { userId = record.Id } : new CyritraRemoveGroup(record);
        }

        /// <summary>
        /// Shows the records whose id or alias holds the search text.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            FilterRows();
        }

        private void FilterRows()
        {
            string text = tbSearch.Text.Trim();
            // The current cell is cleared first, because WinForms will not hide the row that holds
            // the current cell.
            dgvUsers.CurrentCell = null;
            foreach (DataGridViewRow row in dgvUsers.Rows)
            {
                MelderiaUnitRecord record = (MelderiaUnitRecord)row.Tag;
                // Empty text shows every row. The id matches as a digit substring, so "12" finds
                // 12, 112 and 1203, and the alias matches anywhere in it, ignoring case.
                row.Visible = text.Length == 0 || record.Id.ToString().Contains(text)
                    || record.Alias.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The ids of new records that were never added go back to the controller.
        /// </summary>
        private void UserRegForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (MelderiaUnitRecord record in newRecords)
            {
                // The result of Send is not looked at, so a give-back that fails is not reported.
                // Deletes and edits that were never saved are dropped along with the form.
                new CyritraTrans(netConnection.Con).Send(GiveBackMessage(record));
            }
        }
    }
}
