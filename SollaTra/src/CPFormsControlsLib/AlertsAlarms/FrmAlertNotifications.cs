using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SytaDor;
using SytaDor.AlertsAlarms;
using SytaDor.Connections;
using SytaDor.smtp;

namespace CPFormsControlsLib.AlertsAlarms
{
    /// <summary>
    /// Who is notified of the site's faults (Fault > Notification): the notification groups are
    /// read from the controller when shown, edited here, stored back all together, and one group
    /// can be tried with a test e-mail sent by the controller.
    /// </summary>
    public partial class FrmAlertNotifications : Form
    {
        private readonly MelderiaNetConnection netConnection;

        /// <summary>
        /// The alert of each line of clbTriggers, in the same order.
        /// </summary>
        private readonly List<ControllerAlert> triggerAlerts = new List<ControllerAlert>();

        /// <summary>
        /// True while the selected group is put into the controls, so their change events do not
        /// write it back.
        /// </summary>
        private bool isShowingGroup;

        public FrmAlertNotifications(MelderiaNetConnection netConnection)
        {
            InitializeComponent();
            this.netConnection = netConnection;

            foreach (ControllerAlert alert in ControllerAlertExtension.GetValues())
            {
                triggerAlerts.Add(alert);
                clbTriggers.Items.Add(alert.Description());
            }
            ShowGroup(null);
        }

        /// <summary>
        /// The group selected in the list, or null.
        /// </summary>
        private MelderiaFaultNotificationGroup SelectedGroup
        {
            get { return lbGroups.SelectedItem as MelderiaFaultNotificationGroup; }
        }

        private void FrmAlertNotifications_Shown(object sender, EventArgs e)
        {
            ReadGroups();
        }

        private void ReadGroups()
        {
            this.Cursor = Cursors.WaitCursor;
            AlertFaultNotificationsResponse resp = new CyritraTrans(netConnection.Con).SendWait(new CyritraAlertNotificationsRequest()) as AlertFaultNotificationsResponse;
            this.Cursor = Cursors.Default;

            lbGroups.Items.Clear();
            if (resp != null)
            {
                foreach (MelderiaFaultNotificationGroup group in resp.FaultNotificationList)
                {
                    lbGroups.Items.Add(group);
                }
                lblStatus.Text = String.Empty;
            }
            else
            {
                lblStatus.Text = Translator.Lang.GetString("@FrmAlertNotifications_KEY_1");
            }
            btnAdd.Enabled = resp != null;
            btnStore.Enabled = resp != null;

            if (lbGroups.Items.Count > 0)
            {
                lbGroups.SelectedIndex = 0;
            }
            else
            {
                ShowGroup(null);
            }
        }

        private void lbGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowGroup(SelectedGroup);
        }

        private void ShowGroup(MelderiaFaultNotificationGroup group)
        {
            isShowingGroup = true;
            grpDetails.Enabled = group != null;
            btnRemove.Enabled = group != null;
            btnTest.Enabled = group != null;

            chkEnabled.Checked = group != null && group.IsEnabled;
            txtTitle.Text = group != null ? group.Title : String.Empty;
            txtFromAddress.Text = group != null ? group.FromAddress : String.Empty;
            txtRecipients.Text = group != null ? group.EmailRecipients : String.Empty;
            txtSubjectPrefix.Text = group != null ? group.EmailSubjectPrefix : String.Empty;
            for (int i = 0; i < triggerAlerts.Count; i++)
            {
                clbTriggers.SetItemChecked(i, group != null && group.Triggers.IsFlagSet((int)triggerAlerts[i]));
            }
            isShowingGroup = false;
        }

        /// <summary>
        /// Every edit goes straight into the selected group.
        /// </summary>
        private void Details_Changed(object sender, EventArgs e)
        {
            MelderiaFaultNotificationGroup group = SelectedGroup;
            if (isShowingGroup || group == null)
            {
                return;
            }
            group.IsEnabled = chkEnabled.Checked;
            group.Title = txtTitle.Text;
            group.FromAddress = txtFromAddress.Text;
            group.EmailRecipients = txtRecipients.Text;
            group.EmailSubjectPrefix = txtSubjectPrefix.Text;
        }

        /// <summary>
        /// The list shows the group by its title, so it is redrawn once the title is edited.
        /// </summary>
        private void txtTitle_Leave(object sender, EventArgs e)
        {
            int index = lbGroups.SelectedIndex;
            if (index >= 0)
            {
                lbGroups.Items[index] = lbGroups.Items[index];
                lbGroups.SelectedIndex = index;
            }
        }

        private void clbTriggers_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            MelderiaFaultNotificationGroup group = SelectedGroup;
            if (isShowingGroup || group == null)
            {
                return;
            }
            group.Triggers.SetFlag((int)triggerAlerts[e.Index], e.NewValue == CheckState.Checked);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            MelderiaFaultNotificationGroup group = new MelderiaFaultNotificationGroup();
            group.Title = Translator.Lang.GetString("@FrmAlertNotifications_KEY_2");
            lbGroups.SelectedIndex = lbGroups.Items.Add(group);
            txtTitle.Focus();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // By index: groups with the same fields are equal, so removing by value could take
            // another one.
            int index = lbGroups.SelectedIndex;
            if (index >= 0)
            {
                lbGroups.Items.RemoveAt(index);
                ShowGroup(SelectedGroup);
            }
        }

        private void btnStore_Click(object sender, EventArgs e)
        {
            CyritraAlertNotificationsStore store = new CyritraAlertNotificationsStore();
            store.FaultNotificationList.AddRange(lbGroups.Items.Cast<MelderiaFaultNotificationGroup>());

            this.Cursor = Cursors.WaitCursor;
            MelderiaNetMsg resp = new CyritraTrans(netConnection.Con).SendWait(store);
            this.Cursor = Cursors.Default;
            lblStatus.Text = resp is CyritraAck ? Translator.Lang.GetString("@FrmAlertNotifications_KEY_3") : RefusedOrUnansweredText(resp);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            MelderiaFaultNotificationGroup group = SelectedGroup;
            if (group == null)
            {
                return;
            }
            // Sent once: each attempt would be another e-mail. The controller may spend its whole
            // SMTP send timeout before it answers.
            CyritraTrans trans = new CyritraTrans(netConnection.Con);
            trans.MaxAttempts = 1;
            trans.SetTimeout(2 * MelderiaSmtpSettings.SmtpSendTimeoutMs);

            this.Cursor = Cursors.WaitCursor;
            MelderiaNetMsg resp = trans.SendWait(new CyritraAlertNotificationTestRequest { FaultNotificationGroup = group });
            this.Cursor = Cursors.Default;

            CyritraAlertNotificationTestResponse testResp = resp as CyritraAlertNotificationTestResponse;
            if (testResp == null)
            {
                lblStatus.Text = RefusedOrUnansweredText(resp);
                txtTestLog.Clear();
            }
            else
            {
                if (testResp.FailureType == MelderiaSmtpFailureTypes.None)
                {
                    lblStatus.Text = Translator.Lang.GetString("@FrmAlertNotifications_KEY_4");
                }
                else
                {
                    lblStatus.Text = String.Format(Translator.Lang.GetString("@FrmAlertNotifications_KEY_5"), testResp.FailureType);
                }
                txtTestLog.Lines = testResp.EmailLog.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            }
        }

        /// <summary>
        /// The text for a refused (NAK) or unanswered request.
        /// </summary>
        private static string RefusedOrUnansweredText(MelderiaNetMsg resp)
        {
            return Translator.Lang.GetString(resp is CyritraNak ? "@FrmAlertNotifications_KEY_6" : "@FrmAlertNotifications_KEY_7");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
