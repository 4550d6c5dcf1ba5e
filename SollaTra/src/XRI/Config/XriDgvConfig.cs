using System;
using System.Windows.Forms;

namespace SollaTra.XRI.Config
{
    /// <summary>
    /// Base grid of the XRI configuration lists. It raises CheckDirty after each change the user
    /// makes (a value, an added or a deleted row), and keeps a cell or row that fails IsValidCell
    /// or IsValidRow from being left; the subclass puts its message in the row's ErrorText, which
    /// is cleared before each check. A value the bound list cannot take shows the conversion error
    /// in ErrorText the same way.
    /// </summary>
    public class XriDgvConfig : DataGridView
    {
        public event EventHandler CheckDirty;

        public XriDgvConfig()
        {
            HookEvents();
        }

        /// <summary>
        /// Stops the grid's checks and notifications, e.g. before its form closes.
        /// </summary>
        public void Cleanup()
        {
            UnhookEvents();
        }

        protected virtual void HookEvents()
        {
            UserAddedRow += XriDgvConfig_UserAddedRow;
            UserDeletedRow += XriDgvConfig_UserDeletedRow;
            CellValidating += XriDgvConfig_CellValidating;
            RowValidating += XriDgvConfig_RowValidating;
            CellValueChanged += XriDgvConfig_CellValueChanged;
            DataError += XriDgvConfig_DataError;
        }

        protected virtual void UnhookEvents()
        {
            UserAddedRow -= XriDgvConfig_UserAddedRow;
            UserDeletedRow -= XriDgvConfig_UserDeletedRow;
            CellValidating -= XriDgvConfig_CellValidating;
            RowValidating -= XriDgvConfig_RowValidating;
            CellValueChanged -= XriDgvConfig_CellValueChanged;
            DataError -= XriDgvConfig_DataError;
        }

        protected virtual void XriDgvConfig_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            RaiseCheckDirty();
        }

        protected virtual void XriDgvConfig_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            RaiseCheckDirty();
        }

        protected virtual bool IsValidCell(DataGridViewCellValidatingEventArgs e)
        {
            return true;
        }

        protected virtual bool IsValidRow(int rowIdx)
        {
            return true;
        }

        protected void RaiseCheckDirty()
        {
            EventHandler handler = CheckDirty;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The list the grid edits: the BindingSource's data source, or the grid's own.
        /// </summary>
        protected object GetBindingDs()
        {
            BindingSource bindingSource = DataSource as BindingSource;
            return bindingSource != null ? bindingSource.DataSource : DataSource;
        }

        /// <summary>
        /// Lets only digits and editing keys into a cell.
        /// </summary>
        protected void numericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void XriDgvConfig_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || Rows[e.RowIndex].IsNewRow || !IsCurrentCellDirty)
            {
                return;
            }

            Rows[e.RowIndex].ErrorText = string.Empty;
            e.Cancel = !IsValidCell(e);
        }

        private void XriDgvConfig_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex < 0 || Rows[e.RowIndex].IsNewRow || !IsCurrentRowDirty)
            {
                return;
            }

            Rows[e.RowIndex].ErrorText = string.Empty;
            e.Cancel = !IsValidRow(e.RowIndex);
        }

        private void XriDgvConfig_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                RaiseCheckDirty();
            }
        }

        private void XriDgvConfig_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Rows[e.RowIndex].ErrorText = e.Exception.Message;
            }
            e.Cancel = true;
        }
    }
}
