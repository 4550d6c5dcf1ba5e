using System.Linq;
using System.Windows.Forms;
using CPFormsControlsLib.AlertsAlarms;
using SytaDor.AlertsAlarms;
using SytaDor.Connections;
using SytaDor.UserRole;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    /// <summary>
    /// Tests in this xUnit collection run one after another, not in parallel with the other
    /// main-window test classes.
    /// </summary>
    [Collection("Main window")]
    public class AlertsAlarmsTests
    {
        /// <summary>
        /// Fault > SMTP, Notification and Management as the user runs them: what each window
        /// stores comes back when it is opened again, the notification test goes through the
        /// stored mail server, and a cleared fault leaves the list.
        /// </summary>
        [Fact]
        public void FaultWindowsStoreSmtpAndNotificationsAndClearAFault()
        {
            using (StandIn standIn = new StandIn())
            {
                // Seeds the faults and alarms that the management window lists below: two
                // controller faults, 0x01 and 0x02, and three repeater alarms.
                standIn.State.SetSampleAlertsAlarms();
                MelderiaNetConnection conn = standIn.Connect();
                // The initial downloads are asserted to succeed before any window that takes the
                // whole connection opens.
                Assert.True(conn.DoInitialDownloads());

                RunWindow(new FrmSmtpSetup(conn.Con), smtp =>
                {
                    Find<TextBox>(smtp, "txtHostName").Text = "mail.example.org";
                    Find<CheckBox>(smtp, "chkAuthRequired").Checked = true;
                    Find<TextBox>(smtp, "txtUsername").Text = "relay";
                    Click(smtp, "btnStore");
                });
                RunWindow(new FrmSmtpSetup(conn.Con), smtp =>
                {
                    Assert.Equal("mail.example.org", Find<TextBox>(smtp, "txtHostName").Text);
                    Assert.Equal("relay", Find<TextBox>(smtp, "txtUsername").Text);
                });

                RunWindow(new FrmAlertNotifications(conn), notifications =>
                {
                    Click(notifications, "btnAdd");
                    Find<TextBox>(notifications, "txtTitle").Text = "Night shift";
                    Find<TextBox>(notifications, "txtRecipients").Text = "ops@example.org";
                    // Trigger item 0 is the one the reopened window later reports as
                    // ControlChannelLost.
                    Find<CheckedListBox>(notifications, "clbTriggers").SetItemChecked(0, true);
                    Click(notifications, "btnStore");
                    Click(notifications, "btnTest");
                    Assert.Equal("@FrmAlertNotifications_KEY_4", Find<Label>(notifications, "lblStatus").Text);
                });
                RunWindow(new FrmAlertNotifications(conn), notifications =>
                {
                    // Assert.Single also proves the store added exactly one group and did not
                    // duplicate it.
                    MelderiaFaultNotificationGroup group = Assert.IsType<MelderiaFaultNotificationGroup>(Assert.Single(Find<ListBox>(notifications, "lbGroups").Items.Cast<object>()));
                    Assert.Equal("Night shift", group.Title);
                    Assert.True(group.Triggers.IsFlagSet((int)ControllerAlert.ControlChannelLost));
                });

                RunWindow(new FrmAlertAlarmManagement(conn), management =>
                {
                    ListView faults = Find<ListView>(management, "lvwControllerFaults");
                    Assert.Equal(new[] { "0x01", "0x02" }, faults.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal(3, Find<ListView>(management, "lvwRepeaterAlarms").Items.Count);
                    // Clearing the selected first fault, 0x01, refreshes the same list to only
                    // 0x02.
                    faults.Items[0].Selected = true;
                    Click(management, "btnClear");
                    Assert.Equal(new[] { "0x02" }, faults.Items.Cast<ListViewItem>().Select(i => i.Text));
                });
            }
        }

        /// <summary>
        /// A Monitor's store is refused by the controller, and the window says so.
        /// </summary>
        [Fact]
        public void RefusedSmtpStoreIsReported()
        {
            using (StandIn standIn = new StandIn())
            {
                // Set before Connect, so the session logs in as a Monitor.
                standIn.State.UserRole = UserRolesEnum.MONITOR;
                MelderiaNetConnection conn = standIn.Connect();

                RunWindow(new FrmSmtpSetup(conn.Con), smtp =>
                {
                    Find<TextBox>(smtp, "txtHostName").Text = "mail.example.org";
                    Click(smtp, "btnStore");
                    Assert.Equal("@FrmSmtpSetup_KEY_3", Find<Label>(smtp, "lblStatus").Text);
                });
                Assert.Equal("", standIn.State.SmtpSettings.SmtpHostName);
            }
        }
    }
}
