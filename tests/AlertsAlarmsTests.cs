using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CPFormsControlsLib.AlertsAlarms;
using SytaDor.AlertsAlarms;
using SytaDor.Connections;
using SytaDor.UserRole;
using Xunit;

namespace SollaTra.Tests
{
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
                standIn.State.SetSampleAlertsAlarms();
                MelderiaNetConnection conn = standIn.Connect();
                Assert.True(conn.DoInitialDownloads());

                RunOnUiThread(() =>
                {
                    using (FrmSmtpSetup smtp = Show(new FrmSmtpSetup(conn.Con)))
                    {
                        Find<TextBox>(smtp, "txtHostName").Text = "mail.example.org";
                        Find<CheckBox>(smtp, "chkAuthRequired").Checked = true;
                        Find<TextBox>(smtp, "txtUsername").Text = "relay";
                        Find<Button>(smtp, "btnStore").PerformClick();
                    }
                    using (FrmSmtpSetup smtp = Show(new FrmSmtpSetup(conn.Con)))
                    {
                        Assert.Equal("mail.example.org", Find<TextBox>(smtp, "txtHostName").Text);
                        Assert.Equal("relay", Find<TextBox>(smtp, "txtUsername").Text);
                    }

                    using (FrmAlertNotifications notifications = Show(new FrmAlertNotifications(conn)))
                    {
                        Find<Button>(notifications, "btnAdd").PerformClick();
                        Find<TextBox>(notifications, "txtTitle").Text = "Night shift";
                        Find<TextBox>(notifications, "txtRecipients").Text = "ops@example.org";
                        Find<CheckedListBox>(notifications, "clbTriggers").SetItemChecked(0, true);
                        Find<Button>(notifications, "btnStore").PerformClick();
                        Find<Button>(notifications, "btnTest").PerformClick();
                        Assert.Equal("@FrmAlertNotifications_KEY_4", Find<Label>(notifications, "lblStatus").Text);
                    }
                    using (FrmAlertNotifications notifications = Show(new FrmAlertNotifications(conn)))
                    {
                        MelderiaFaultNotificationGroup group = Assert.IsType<MelderiaFaultNotificationGroup>(Assert.Single(Find<ListBox>(notifications, "lbGroups").Items.Cast<object>()));
                        Assert.Equal("Night shift", group.Title);
                        Assert.True(group.Triggers.IsFlagSet((int)ControllerAlert.ControlChannelLost));
                    }

                    using (FrmAlertAlarmManagement management = Show(new FrmAlertAlarmManagement(conn)))
                    {
                        ListView faults = Find<ListView>(management, "lvwControllerFaults");
                        Assert.Equal(new[] { "0x01", "0x02" }, faults.Items.Cast<ListViewItem>().Select(i => i.Text));
                        Assert.Equal(3, Find<ListView>(management, "lvwRepeaterAlarms").Items.Count);
                        faults.Items[0].Selected = true;
                        Find<Button>(management, "btnClear").PerformClick();
                        Assert.Equal(new[] { "0x02" }, faults.Items.Cast<ListViewItem>().Select(i => i.Text));
                    }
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
                standIn.State.UserRole = UserRolesEnum.MONITOR;
                MelderiaNetConnection conn = standIn.Connect();

                RunOnUiThread(() =>
                {
                    using (FrmSmtpSetup smtp = Show(new FrmSmtpSetup(conn.Con)))
                    {
                        Find<TextBox>(smtp, "txtHostName").Text = "mail.example.org";
                        Find<Button>(smtp, "btnStore").PerformClick();
                        Assert.Equal("@FrmSmtpSetup_KEY_3", Find<Label>(smtp, "lblStatus").Text);
                    }
                });
                Assert.Equal("", standIn.State.SmtpSettings.SmtpHostName);
            }
        }

        private static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void RunOnUiThread(Action action)
        {
            Exception failure = null;
            Thread uiThread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            uiThread.Join();
            if (failure != null)
            {
                throw new Exception("on the UI thread", failure);
            }
        }
    }
}
