/*
 * Shows the controller's fault flags and the repeaters' alarm flags that the connection last read,
 * and lets the user clear selected controller faults. The form subscribes to the connection's
 * AlertsAlarmsUpdated event when shown and unsubscribes when closed. ReadAlertsAlarms only asks
 * the connection to read; the lists are rebuilt in the event handler from
 * LastKnownControllerAlerts and LastKnownRepeaterAlarms. Clearing sends one request per selected
 * fault, then reads again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SytaDor;
using SytaDor.AlertsAlarms;
using SytaDor.Connections;

namespace CPFormsControlsLib.AlertsAlarms
{
    /// <summary>
    /// The site's fault and alarm management (Fault > Management): the controller's faults and
    /// the repeaters' alarms as the connection last read them, read again when shown or asked
    /// for, and the selected controller faults cleared on the controller.
    /// </summary>
    public partial class FrmAlertAlarmManagement : Form
    {
        private readonly MelderiaNetConnection netConnection;

        public FrmAlertAlarmManagement(MelderiaNetConnection netConnection)
        {
            InitializeComponent();
            this.netConnection = netConnection;
        }

        /// <summary>
        /// Subscribing before the first read means an update raised during that read is not missed.
        /// </summary>
        private void FrmAlertAlarmManagement_Shown(object sender, EventArgs e)
        {
            // The site dashboard reads them too; the lists follow every read.
            netConnection.AlertsAlarmsUpdated += netConnection_AlertsAlarmsUpdated;
            ReadAlertsAlarms();
        }

        private void FrmAlertAlarmManagement_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this, later reads by the connection would keep calling into this closed
            // form.
            netConnection.AlertsAlarmsUpdated -= netConnection_AlertsAlarmsUpdated;
        }

        private void netConnection_AlertsAlarmsUpdated(object sender, EventArgs e)
        {
            // Off the UI thread the update is posted to it with BeginInvoke. If the handle is not
            // yet created or the form is disposed, the update is dropped, since BeginInvoke cannot
            // run then.
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(ShowAlertsAlarms));
                }
            }
            else
            {
                ShowAlertsAlarms();
            }
        }

        /// <summary>
        /// Asks the controller; the connection then raises AlertsAlarmsUpdated, which fills the lists.
        /// </summary>
        private void ReadAlertsAlarms()
        {
            this.Cursor = Cursors.WaitCursor;
            // This blocks the UI thread, which is why the wait cursor is set around it. On success
            // the status is set to an empty string, which clears any earlier message.
            bool isRead = netConnection.UpdateAlertsAlarms();
            this.Cursor = Cursors.Default;
            lblStatus.Text = isRead ? String.Empty : Translator.Lang.GetString("@FrmAlertAlarmManagement_KEY_1");
        }

        private void ShowAlertsAlarms()
        {
            lvwControllerFaults.BeginUpdate();
            lvwControllerFaults.Items.Clear();
            MelderiaAlarmsAlertsContainer faults = netConnection.LastKnownControllerAlerts;
            if (faults != null)
            {
                // Flags are numbered from 1 to MAX_FLAGS inclusive. Each set flag becomes one row,
                // and its number is kept in Tag for clearing. For example, flags 3 and 7 set give
                // two rows tagged 3 and 7.
                for (int index = 1; index <= MelderiaAlarmsAlertsContainer.MAX_FLAGS; index++)
                {
                    if (faults.IsFlagSet(index))
                    {
                        ListViewItem item = new ListViewItem(ControllerAlertExtension.AlertCodeStr(index));
                        item.SubItems.Add(ControllerAlertExtension.Description(index));
                        item.Tag = index;
                        lvwControllerFaults.Items.Add(item);
                    }
                }
            }
            lvwControllerFaults.EndUpdate();

            lvwRepeaterAlarms.BeginUpdate();
            lvwRepeaterAlarms.Items.Clear();
            // Sorting this copy leaves the connection's own collection in its order. The rows
            // follow MelderiaRepeaterAlarm's own comparison.
            List<MelderiaRepeaterAlarm> repeaterAlarms = new List<MelderiaRepeaterAlarm>(netConnection.LastKnownRepeaterAlarms);
            repeaterAlarms.Sort();
            foreach (MelderiaRepeaterAlarm repeaterAlarm in repeaterAlarms)
            {
                // Gives one row per set flag per repeater, so a repeater with two alarms appears
                // twice.
                for (int index = 1; index <= MelderiaAlarmsAlertsContainer.MAX_FLAGS; index++)
                {
                    if (repeaterAlarm.RepeaterAlarms.IsFlagSet(index))
                    {
                        NamedRepeaterAlarm alarm = new NamedRepeaterAlarm(index, repeaterAlarm.RepeaterId);
                        ListViewItem item = new ListViewItem(alarm.RepeaterId.ToString());
                        item.SubItems.Add(alarm.AlarmCodeStr);
                        item.SubItems.Add(alarm.AlarmName);
                        lvwRepeaterAlarms.Items.Add(item);
                    }
                }
            }
            lvwRepeaterAlarms.EndUpdate();

            // The rebuilt list has no selection, so this disables Clear until the user selects
            // again.
            btnClear.Enabled = lvwControllerFaults.SelectedItems.Count > 0;
        }

        private void lvwControllerFaults_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnClear.Enabled = lvwControllerFaults.SelectedItems.Count > 0;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReadAlertsAlarms();
        }

        /// <summary>
        /// Clears the selected faults one by one, stopping at the first the controller refuses or
        /// leaves unanswered, then reads what remains.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            string failure = String.Empty;
            this.Cursor = Cursors.WaitCursor;
            // Each SendWait waits for its answer before the next fault is sent. A Nak or no answer
            // ends the loop, and faults already cleared stay cleared.
            foreach (ListViewItem item in lvwControllerFaults.SelectedItems)
            {
                // Tag holds the flag number stored by ShowAlertsAlarms.
                MelderiaNetMsg resp = new CyritraTrans(netConnection.Con).SendWait(new CyritraAlertClearRequest((int)item.Tag));
                if (resp is CyritraNak)
                {
                    failure = Translator.Lang.GetString("@FrmAlertAlarmManagement_KEY_2");
                    break;
                }
                if (resp == null)
                {
                    failure = Translator.Lang.GetString("@FrmAlertAlarmManagement_KEY_3");
                    break;
                }
            }
            this.Cursor = Cursors.Default;

            // A successful read blanks lblStatus, so the failure text is set after the read to
            // stay visible.
            ReadAlertsAlarms();
            if (failure.Length > 0)
            {
                lblStatus.Text = failure;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
