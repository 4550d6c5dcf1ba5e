/*
 * Sets up a grid of SIP contacts with three bound columns, which are built only outside the
 * designer. It adds its own editing hook to the base grid's HookEvents and UnhookEvents pair. Each
 * time a cell's editor appears, the hook removes numericTextBox_KeyPress and then re-adds it only
 * for a TextBox editor in the Id column.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SollaTra.XRI.Config;
using XriConfigurationLib;

namespace SollaTra.XRI.Contacts
{
    /// <summary>
    /// Grid for the SIP contact list (ToBindDidContacts rows): alias, unit type and unit id. The id
    /// takes digits only.
    /// </summary>
    public class XriDgvConfigContacts : XriDgvConfig
    {
        /// <summary>
        /// The column order of BuildColumns.
        /// </summary>
        private enum CellColIndexes
        {
            /// <summary>
            /// Each value must match the position at which BuildColumns adds that column, because
            /// the editing hook compares CurrentCell.ColumnIndex with ID; reordering the columns
            /// alone would filter the wrong one.
            /// </summary>
            ALIAS = 0,
            TYPE = 1,
            ID = 2
        }

        public XriDgvConfigContacts()
            : base()
        {
            // In the designer BuildColumns is skipped, so Translator is not called and no columns
            // are added there.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                BuildColumns();
            }
        }

        private void BuildColumns()
        {
            Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Alias",
                Name = Translator.Lang.GetString("@Xri_DidContact_Col_Alias"),
                MaxInputLength = 255,
                Width = 200
            });

            Columns.Add(new DataGridViewComboBoxColumn()
            {
                DataPropertyName = "Type",
                Name = Translator.Lang.GetString("@Xri_DidContact_Col_Type"),
                DataSource = Enum.GetValues(typeof(UnitType)),
                ValueType = typeof(UnitType),
                Width = 150
            });

            // An eight-character cap keeps the id at 99999999 at most, well below int.MaxValue of
            // 2147483647.
            Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Id",
                Name = Translator.Lang.GetString("@Xri_DidContact_Col_Id"),
                MaxInputLength = 8,
                Width = 120
            });
        }

        protected override void HookEvents()
        {
            base.HookEvents();
            EditingControlShowing += XriDgvConfigContacts_EditingControlShowing;
        }

        protected override void UnhookEvents()
        {
            base.UnhookEvents();
            EditingControlShowing -= XriDgvConfigContacts_EditingControlShowing;
        }

        private void XriDgvConfigContacts_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Editing controls are reused across cells, so the digit filter comes off first.
            e.Control.KeyPress -= numericTextBox_KeyPress;
            // Only a TextBox editor in the ID column gets the handler, so the Alias and Type
            // editors stay unfiltered.
            if (e.Control is TextBox && CurrentCell.ColumnIndex == (int)CellColIndexes.ID)
            {
                e.Control.KeyPress += numericTextBox_KeyPress;
            }
        }
    }
}
