/*
 * Handles the main window's menu items that open child windows for the selected connection: an
 * event log viewer, date/time settings, a call log export, an FGPS historical data save-as or CSV
 * export window, and a properties file upload. It also clears FGPS logs, reboots a site, arranges
 * windows and reports when the application is activated. Each click handler reads
 * SelectedConnection and does nothing if it is null. It then greys out its menu item and appends
 * OPEN_MENU_ITEM_SUFFIX, and puts the button from AddWindowButton in the form's Tag. After setting
 * this window as MdiParent, it shows the form. The matching FormClosed handler undoes those steps,
 * so each menu item allows one open form at a time. The FGPS windows also switch an
 * upload/download process state and the main menu state on open and back on close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SytaDor.UserRole;
using CPFormsControlsLib;
using System.Diagnostics;
using SytaDor;
using SytaDor.Connections;
using SollaTra.XRI;
using SollaTra.XRI.Log.CallLog;
using SollaTra.XRI.Log.EventLog;
using CPFormsControlsLib.EventLogViewer;
using CPFormsControlsLib.MelderiaDateTime;
using System.ServiceModel;
using CPFormsControlsLib.FileUpload;
using SollaTra.Fgps.HistoricalData;
using System.IO.Ports;
using SytaDor.Fgps;

namespace SollaTra
{
    public partial class Main : Form, IMainFrm
    {
        // When the application changes state(activated/deactivated),
        // this event will signal listners to adjust opened forms.
        public event EventHandler ApplicationActivated;
        /// <summary>
        /// Both events are raised from WndProc below, with this form as sender and EventArgs.Empty
        /// as arguments.
        /// </summary>
        public event EventHandler ApplicationDeactivated;

        /// <summary>
        /// Opens the event log viewer as an admin, with an XRI event log adapter and myPath. Unlike
        /// date/time and properties upload, it does not call CheckForOpenSettings first. The menu
        /// item is disabled before the form is built and is re-enabled by xriEvForm_Closed.
        /// </summary>
        private void eventLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection c = SelectedConnection;
            // find my way back to connection send context
            if (c != null)
            {
                eventLogToolStripMenuItem.Enabled = false;
                eventLogToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                var xriEvForm = new EventViewerDatabound(c.Con, UserRolesEnum.ADMIN, new XRI.Log.EventLog.EventLogAdapterXri(), myPath);

                xriEvForm.FormClosed += new FormClosedEventHandler(xriEvForm_Closed);
                xriEvForm.MdiParent = this;
                // The Tag keeps the window button so the close handler can find the button and
                // remove it from flpWindowButtons.
                xriEvForm.Tag = AddWindowButton(xriEvForm);
                xriEvForm.Show();
            }
        }

        /// <summary>
        /// Replace strips every copy of the suffix, so text that had the suffix appended once
        /// returns to its text from before the open.
        /// </summary>
        private void xriEvForm_Closed(object sender, FormClosedEventArgs e)
        {
            eventLogToolStripMenuItem.Enabled = true;
            eventLogToolStripMenuItem.Text = eventLogToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // The cast relies on this handler being attached only to EventViewerDatabound forms;
            // any other sender type would throw InvalidCastException.
            var frm = (CPFormsControlsLib.EventLogViewer.EventViewerDatabound)sender;
            if (frm.Tag != null && frm.Tag is Button)
            {
                // remove the window button from the flow panel
                flpWindowButtons.Controls.Remove((Button)frm.Tag);
            }
        }

        private void xriRebootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selection is passed unchanged, including null when no connection is selected.
            RebootSite(SelectedConnection);
        }

        private void xriDateTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection c = SelectedConnection;
            // find my way back to connection send context
            if (CheckForOpenSettings() && c != null)
            {

                var xriDtForm = new DateTimeForm(c, SytaDor.Failover.FailoverState.Active);

                xriDtForm.Tag = AddWindowButton(xriDtForm);
                xriDtForm.FormClosed += new FormClosedEventHandler(xriDt_FormClosed);

                xriDtForm.MdiParent = this;
                xriDtForm.Show();
                // Here the menu item is disabled after Show, whereas the event log and call log
                // handlers disable it before building the form.
                xriDateTimeToolStripMenuItem.Enabled = false;
                xriDateTimeToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        private void xriDt_FormClosed(object sender, FormClosedEventArgs e)
        {
            xriDateTimeToolStripMenuItem.Enabled = true;
            xriDateTimeToolStripMenuItem.Text = xriDateTimeToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            var dtForm = (CPFormsControlsLib.MelderiaDateTime.DateTimeForm)sender;
            if (dtForm.Tag != null && dtForm.Tag is Button)
            {
                // remove the window button from the flow panel
                flpWindowButtons.Controls.Remove((Button)dtForm.Tag);
            }
            // The connection is read from the form before Dispose, so the reference is still held
            // after the form is gone; Disconnect then runs on it.
            if (dtForm.DisconnectNeeded)
            {
                MelderiaConnection conn = dtForm.Connection;
                dtForm.Dispose();  // dispose, and disconnect
                conn.Disconnect();
            }
        }

        /// <summary>
        /// The three arrange handlers forward sender and e unchanged to the general window menu
        /// handlers.
        /// </summary>
        private void xriCascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cascadeToolStripMenuItem_Click(sender, e);
        }

        private void xriTileHorizontoolStripMenuItem_Click(object sender, EventArgs e)
        {
            tileHorizontallyToolStripMenuItem_Click(sender, e);
        }

        private void xriTileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tileVerticallyToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Same open/close pattern as the event log viewer, using XRICallLog and the
        /// xriClExportForm_Closed handler.
        /// </summary>
        private void xriCallLogExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection c = SelectedConnection;
            // find my way back to connection send context
            if (c != null)
            {
                xriCallLogExportToolStripMenuItem.Enabled = false;
                xriCallLogExportToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                var xriClForm = new XRICallLog(c, true);  

                xriClForm.FormClosed += new FormClosedEventHandler(xriClExportForm_Closed);
                xriClForm.MdiParent = this;
                xriClForm.Tag = AddWindowButton(xriClForm);
                xriClForm.Show();
            }
        }

        private void xriClExportForm_Closed(object sender, FormClosedEventArgs e)
        {
            xriCallLogExportToolStripMenuItem.Enabled = true;
            xriCallLogExportToolStripMenuItem.Text = xriCallLogExportToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            var frm = (XRICallLog)sender;
            if (frm.Tag != null && frm.Tag is Button)
            {
                // remove the window button from the flow panel
                flpWindowButtons.Controls.Remove((Button)frm.Tag);
            }
        }

        /// <summary>
        /// Opens the FGPS historical data window without an exporter; the export handler below
        /// passes a CSV exporter instead. The form can already be disposed when Show returns, so
        /// IsDisposed decides whether the open state is kept.
        /// </summary>
        private void saveAsToolStripMenuItem_FgpsLog_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection c = SelectedConnection;
            // find my way back to connection send context
            if (c != null)
            {
                var frmFgpsDataLog = new FrmFgpsHistoricalData(c.Con, myPath);
                frmFgpsDataLog.Tag = AddWindowButton(frmFgpsDataLog);
                frmFgpsDataLog.FormClosed += new FormClosedEventHandler(saFgpsLog_FormClosed);
                frmFgpsDataLog.MdiParent = this;
                frmFgpsDataLog.Show();
                if (!frmFgpsDataLog.IsDisposed)
                { 
                    // Marks the FGPSLOG process active; saFgpsLog_FormClosed or the else branch
                    // below sets it back to false.
                    SetUdpProcessState(UploadDownloadType.FGPSLOG, true);
                    ToggleMainMenuStatePreserveX(false);

                    frmFgpsDataLog.Show();
                    saveAsToolStripMenuItem_FgpsLog.Enabled = false;
                    saveAsToolStripMenuItem_FgpsLog.Text += OPEN_MENU_ITEM_SUFFIX;
                }
                else
                {
                    // remove the window button from the flow panel
                    if (frmFgpsDataLog.Tag != null && frmFgpsDataLog.Tag is Button)
                    {
                        flpWindowButtons.Controls.Remove((Button)frmFgpsDataLog.Tag);
                    }
                    SetUdpProcessState(UploadDownloadType.FGPSLOG, false);

                    ToggleMainMenuStatePreserveX(true);

                    saveAsToolStripMenuItem_FgpsLog.Enabled = true;
                    saveAsToolStripMenuItem_FgpsLog.Text = saveAsToolStripMenuItem_FgpsLog.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
                    // Removing a new delegate works because C# delegates with the same target and
                    // method compare equal, so this detaches the handler added above.
                    frmFgpsDataLog.FormClosed -= new FormClosedEventHandler(saFgpsLog_FormClosed);
                }
            }
        }

        /// <summary>
        /// Same flow as save-as, but the form gets a MelderiaFgpsHistDataExporterCsv and the
        /// process type is FGPSEXP, tracked through etFgps_FormClosed.
        /// </summary>
        private void exportToToolStripMenuItem_FgpsLog_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection c = SelectedConnection;
            // find my way back to connection send context
            if (c != null)
            {
                var melderia_FGPS_HistDataExporter = new SytaDor.Fgps.MelderiaFgpsHistDataExporterCsv();
                var frmFgpsHistoricalData = new FrmFgpsHistoricalData(c.Con, myPath, melderia_FGPS_HistDataExporter);
                frmFgpsHistoricalData.Tag = AddWindowButton(frmFgpsHistoricalData);
                frmFgpsHistoricalData.FormClosed += new FormClosedEventHandler(etFgps_FormClosed);
                frmFgpsHistoricalData.MdiParent = this;
                frmFgpsHistoricalData.Show();

                if (!frmFgpsHistoricalData.IsDisposed)
                {
                    SetUdpProcessState(UploadDownloadType.FGPSEXP, true);
                
                    // Export passes false here, as save-as does. Both close handlers
                    // pass true.
                    ToggleMainMenuStatePreserveX(false);

                    frmFgpsHistoricalData.Show();
                    exportToToolStripMenuItem_FgpsLog.Enabled = false;
                    exportToToolStripMenuItem_FgpsLog.Text += OPEN_MENU_ITEM_SUFFIX;
                }
                else
                {
                    // remove the window button from the flow panel
                    if (frmFgpsHistoricalData.Tag != null && frmFgpsHistoricalData.Tag is Button)
                    {
                        flpWindowButtons.Controls.Remove((Button)frmFgpsHistoricalData.Tag);
                    }

                    // In this failure path menuStrip1 is re-enabled before
                    // ToggleMainMenuStatePreserveX(true), the same order used by both close
                    // handlers.
                    menuStrip1.Enabled = true;
                    ToggleMainMenuStatePreserveX(true);
                    SetUdpProcessState(UploadDownloadType.FGPSEXP, false);
                    exportToToolStripMenuItem_FgpsLog.Enabled = true;
                    exportToToolStripMenuItem_FgpsLog.Text = exportToToolStripMenuItem_FgpsLog.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
                    frmFgpsHistoricalData.FormClosed -= new FormClosedEventHandler(etFgps_FormClosed);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before clearing the FGPS history stored on the selected
        /// connection.
        /// </summary>
        private void clearLogsToolStripMenuItem_FgpsLog_Click(object sender, EventArgs e)
        {
            // Only Yes goes ahead; No and Cancel both do nothing. The prompt appears before the
            // connection check, so with no selection a Yes also does nothing.
            if (DialogResult.Yes == MessageBox.Show(this, Translator.Lang.GetString("@FgpsDataLogsClearPrompt"), Translator.Lang.GetString("@Main_KEY_50"), MessageBoxButtons.YesNoCancel))
            {
                MelderiaNetConnection c = SelectedConnection;
                // find my way back to connection send context
                if (c != null)
                {

                    // A CyritraTrans over the connection sends the CyritraFgpsHistDataClear
                    // message and waits for its reply in SendWait.
                    SytaDor.Connections.CyritraTrans trn = new SytaDor.Connections.CyritraTrans(c.Con);
                    var fgpsClr = new SytaDor.Fgps.CyritraFgpsHistDataClear();

                    // Send the query
                    MelderiaNetMsg answ = trn.SendWait(fgpsClr);
                    // Only an CyritraAck reply counts as success. No reply or any other message type
                    // shows the error text.
                    if (answ != null && (answ as CyritraAck) != null)
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@FgpsDataLogsClearSuccess"));
                    }
                    else
                    {
                        MessageBox.Show(this, Translator.Lang.GetString("@FgpsDataLogsClearError"));
                    }

                }
            }
        }

        /// <summary>
        /// Reverses the save-as open steps: it restores the item, removes the window button, sets
        /// FGPSLOG inactive, re-enables menuStrip1 and toggles the main menu back on.
        /// </summary>
        private void saFgpsLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            saveAsToolStripMenuItem_FgpsLog.Enabled = true;
            saveAsToolStripMenuItem_FgpsLog.Text = saveAsToolStripMenuItem_FgpsLog.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            var frm = (Form)sender;
            if (frm.Tag != null && frm.Tag is Button)
            {
                // remove the window button from the flow panel
                flpWindowButtons.Controls.Remove((Button)frm.Tag);
            }

            SetUdpProcessState(UploadDownloadType.FGPSLOG, false);

            menuStrip1.Enabled = true;
            ToggleMainMenuStatePreserveX(true);
        }

        /// <summary>
        /// Export counterpart of saFgpsLog_FormClosed, clearing the FGPSEXP process state instead
        /// of FGPSLOG.
        /// </summary>
        private void etFgps_FormClosed(object sender, FormClosedEventArgs e)
        {
            exportToToolStripMenuItem_FgpsLog.Enabled = true;
            exportToToolStripMenuItem_FgpsLog.Text = exportToToolStripMenuItem_FgpsLog.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            var frm = (Form)sender;
            if (frm.Tag != null && frm.Tag is Button)
            {
                // remove the window button from the flow panel
                flpWindowButtons.Controls.Remove((Button)frm.Tag);
            }
            SetUdpProcessState(UploadDownloadType.FGPSEXP, false);

            menuStrip1.Enabled = true;

            ToggleMainMenuStatePreserveX(true);
        }

        /// <summary>
        /// Catches WM_ACTIVATEAPP, whose WParam is nonzero when the application gains activation
        /// and zero when it loses it, and raises the matching event.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if ((m.Msg == WM_ACTIVATEAPP))
            {
                if ((m.WParam != IntPtr.Zero))
                {
                    // The null check skips raising the event when nothing is subscribed, which
                    // would otherwise throw NullReferenceException.
                    if (ApplicationActivated != null)
                    {
                        ApplicationActivated(this, EventArgs.Empty);
                    }
                }
                else
                {
                    if (ApplicationDeactivated != null)
                    {
                        ApplicationDeactivated(this, EventArgs.Empty);
                    }
                }
            }

            // Make sure you allow the message to be processed normally
            base.WndProc(ref m);
        }


        /// <summary>
        /// Opens the properties file upload for the selected connection, gated by
        /// CheckForOpenSettings like the date/time form.
        /// </summary>
        private void xriPropertiesChangeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection c = SelectedConnection;
            // find my way back to connection send context
            if (CheckForOpenSettings() && c != null)
            {

                // The version value is cast to ulong in the default unchecked context, so a
                // negative value becomes a large number; for example, -1 becomes
                // 18446744073709551615.
                var pcf = new CPFormsControlsLib.FileUpload.MelderiaPropertiesFileUpload(c.Con, (ulong)c.LastKnownMelderiaInfo.GetMelderiaVersionLong);

                pcf.Tag = AddWindowButton(pcf);
                pcf.FormClosed += new FormClosedEventHandler(xriPropertiesChangeFileToolStripMenuItem_FormClosed);
                pcf.MdiParent = this;
                pcf.Show();
                xriPropertiesChangeFileToolStripMenuItem.Enabled = false;
                xriPropertiesChangeFileToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        /// <summary>
        /// Besides the usual menu and button cleanup, it disconnects when the upload form reports
        /// that a reboot is required.
        /// </summary>
        private void xriPropertiesChangeFileToolStripMenuItem_FormClosed(object sender, FormClosedEventArgs e)
        {
            xriPropertiesChangeFileToolStripMenuItem.Enabled = true;
            xriPropertiesChangeFileToolStripMenuItem.Text = xriPropertiesChangeFileToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            var frm = (MelderiaPropertiesFileUpload)sender;
            if (frm.Tag != null && frm.Tag is Button)
            {
                // remove the window button from the flow panel
                flpWindowButtons.Controls.Remove((Button)frm.Tag);
            }

            if (frm.IsRebootRequired)
            {
                // This reads the connection that is selected when the form closes, not the one the
                // form was opened with; nothing is disconnected if no connection is selected then.
                MelderiaNetConnection c = SelectedConnection;
                if (c != null)
                {
                    c.Disconnect();
                }
            }
        }

    }
}
