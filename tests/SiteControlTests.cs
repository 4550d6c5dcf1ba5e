/*
 * Opens the site control windows on a connection to a StandIn controller, works their controls as
 * a user would, and then checks what the controller kept. Most tests open a window twice: the
 * first run saves a value and the second shows that the value is read back. Some also send a
 * Cyritra request through CyritraTrans, which must be answered with an acknowledgement, and then
 * refresh the connection's cached info or configuration. Every test disposes its StandIn, which
 * stops the controller.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using CPFormsControlsLib.Failover;
using CPFormsControlsLib.Features;
using CPFormsControlsLib.MelderiaDateTime;
using CPFormsControlsLib.SiteStatus;
using CPFormsControlsLib.XclControlsLib;
using MSI;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Failover;
using SytaDor.Features.Cll;
using SytaDor.Features.Disconnected;
using SytaDor.UserRole;
using SytaDor.Util;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    /// <summary>
    /// The site control windows, opened on a connection to the stand-in and used through their
    /// own controls.
    /// </summary>
    [Collection("Main window")]
    public class SiteControlTests
    {
        /// <summary>
        /// As Main's RebootSite: the acknowledged site drops the connection, and the reconnect with
        /// the login the user gives finds it counting the reboot and selects it again.
        /// </summary>
        [Fact]
        public void RebootedSiteComesBackSelectedAndCountsTheReboot()
        {
            using (StandIn standIn = new StandIn())
            {
                // The device info cache is rooted at the working directory.
                MelderiaNetConnMgr mgr = new MelderiaNetConnMgr(standIn.Args(), new CpDeviceInfoCache("."));
                int selections = 0;
                // Counting selection changes lets the test tell the first selection (1) from the
                // one after the reconnect (2).
                mgr.SelConnChanged += (sender, e) => selections++;
                mgr.Start();
                MelderiaNetConnection conn = mgr.Connections[0];
                StandIn.WaitFor(() => selections == 1, "selected");

                // SendWait returns the reply, which must be an acknowledgement.
                Assert.IsType<CyritraAck>(new CyritraTrans(conn.Con).SendWait(new CyritraReboot()));
                // The reboot is seen as the controller holding no sessions.
                StandIn.WaitFor(() => standIn.Controller.Sessions.Count == 0, "connection dropped");
                mgr.Disconnect(conn);
                // The login window asks only for the password. Its UserLoginArgs are copied to the
                // connection before Reconnect, which logs in with them.
                RunWindow(new SiteReconnectForm(conn), login =>
                {
                    Find<TextBox>(login, "txtPassword").Text = StandIn.PASSWORD;
                    Click(login, "btnOk");
                    conn.UserLoginArgs = ((SiteReconnectForm)login).UserLoginArgs;
                });
                mgr.Reconnect(conn);

                StandIn.WaitFor(() => selections == 2, "reconnected and selected again");
                // One reboot has been counted since the StandIn started.
                Assert.Equal(1UL, conn.LastKnownMelderiaInfo.MelderiaReboots);
            }
        }

        [Fact]
        public void NetworkSettingsSavedInTheFormComeBackUntilTheConfigurationIsReset()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                string gateway = IPAddress.Loopback.ToString();
                RunWindow(new FrmControllerIpAddress(conn.Con), form =>
                {
                    // A fresh StandIn reports site 1; the same default is checked again after the
                    // reset.
                    Assert.Equal("1", Find<TextBox>(form, "txtSiteId").Text);
                    Find<TextBox>(form, "txtSiteId").Text = "7";
                    Find<TextBox>(form, "txtGateway").Text = gateway;
                    Click(form, "btnSave");
                    // A successful save sets the form's disconnect flag.
                    Assert.True(((FrmControllerIpAddress)form).disconnect);
                });
                RunWindow(new FrmControllerIpAddress(conn.Con), form =>
                {
                    Assert.Equal("7", Find<TextBox>(form, "txtSiteId").Text);
                    Assert.Equal(gateway, Find<TextBox>(form, "txtGateway").Text);
                });

                // As Main's FactoryDefaultMelderiaConfiguration, which then closes the connection
                // as frmRoleNetwork_FormClosed does: the site is disconnected.
                CyritraResetConfiguration reset = new CyritraResetConfiguration { ResetFlags = CommonConfig.RESET_CONFIGURATION };
                Assert.IsType<CyritraAck>(new CyritraTrans(conn.Con).SendWait(reset));
                // Refreshes LastKnownConfiguration, which must show the site id back at 1 after
                // the reset.
                Assert.True(conn.UpdateConfiguration());
                Assert.Equal(1, conn.LastKnownConfiguration.LOCAL_SITE_ID);
                conn.Con.Disconnect();
                // Disconnect only starts the close, so the test polls the status.
                StandIn.WaitFor(() => conn.Status == MelderiaNetConnection.NncStatus.Disconnected, "site disconnected");
            }
        }

        [Fact]
        public void SaveRefusedToAMonitorIsReportedAndNeedsNoReconnect()
        {
            using (StandIn standIn = new StandIn())
            {
                // The role is set before Connect, so the connection logs in as a monitor.
                standIn.State.UserRole = UserRolesEnum.MONITOR;
                MelderiaNetConnection conn = standIn.Connect();
                RunWindow(new FrmControllerIpAddress(conn.Con), form =>
                {
                    Find<TextBox>(form, "txtSiteId").Text = "7";
                    Click(form, "btnSave");
                    // The status label holds the translation key itself, not translated text.
                    Assert.Equal("@SiteControlReply_KEY_2", Find<Label>(form, "lblStatus").Text);
                    Assert.False(((FrmControllerIpAddress)form).disconnect);
                });
                // The refused save leaves the controller's site id at 1.
                Assert.Equal(1, standIn.State.SiteId);
            }
        }

        /// <summary>
        /// The role and an address saved in the window come back in it; then, as Main's
        /// SwitchSiteController, the active controller of the pair hands over.
        /// </summary>
        [Fact]
        public void ControllerRoleSavedInTheFormComesBackAndTheActiveControllerSwitches()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                string activeIp = IPAddress.Loopback.ToString();
                RunWindow(new FrmControllerRole(conn.Con), form =>
                {
                    // A fresh StandIn starts as stand-alone.
                    Assert.Equal(FailoverRole.STAND_ALONE, Find<ComboBox>(form, "cmbRole").SelectedItem);
                    Find<ComboBox>(form, "cmbRole").SelectedItem = FailoverRole.SECONDARY;
                    Find<TextBox>(form, "txtActiveIp").Text = activeIp;
                    Click(form, "btnSave");
                });
                RunWindow(new FrmControllerRole(conn.Con), form =>
                {
                    Assert.Equal(FailoverRole.SECONDARY, Find<ComboBox>(form, "cmbRole").SelectedItem);
                    Assert.Equal(activeIp, Find<TextBox>(form, "txtActiveIp").Text);
                });

                Assert.IsType<CyritraAck>(new CyritraTrans(conn.Con).SendWait(new CyritraSwitchControllerRequest()));
                // Refreshes LastKnownMelderiaInfo after the switch. The role stays SECONDARY and
                // the state becomes Inactive.
                Assert.True(conn.UpdateMelderiaInfo());
                Assert.Equal(FailoverRole.SECONDARY, conn.LastKnownMelderiaInfo.Role);
                Assert.Equal(FailoverState.Inactive, conn.LastKnownMelderiaInfo.State);
            }
        }

        [Fact]
        public void SiteTimeSetInTheFormIsReadBackAndNeedsAReconnect()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                // The target is a day and two hours ahead, far enough from now that reading back
                // the current time could not pass the range check below.
                DateTime target = DateTime.Now.AddDays(1).AddHours(2);
                RunWindow(new DateTimeForm(conn, FailoverState.Active), form =>
                {
                    DateTimePicker newTime = Find<DateTimePicker>(form, "dtpNewTime");
                    // The picker opens on the current time, allowing one minute either way.
                    Assert.InRange(newTime.Value, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
                    newTime.Value = target;
                    Click(form, "btnSet");
                    Assert.True(((DateTimeForm)form).DisconnectNeeded);
                });
                // Opened as Inactive, the form shows the time but disables Set. The ±1 minute
                // range absorbs the time that passes between setting and reading.
                RunWindow(new DateTimeForm(conn, FailoverState.Inactive), form =>
                {
                    Assert.InRange(Find<DateTimePicker>(form, "dtpNewTime").Value, target.AddMinutes(-1), target.AddMinutes(1));
                    Assert.False(Find<Button>(form, "btnSet").Enabled);
                });
            }
        }

        /// <summary>
        /// The sites of the multi-site table: the stand-in reaches only its own.
        /// </summary>
        [Fact]
        public void SiteStatusListsTheSitesOfTheNetwork()
        {
            using (StandIn standIn = new StandIn())
            {
                // The added site number is one above the StandIn's own, so rows 0 and 1 can be
                // told apart by number.
                standIn.State.Sites.Add(new MelderiaSite { SiteNumber = standIn.State.SiteId + 1 });
                MelderiaNetConnection conn = standIn.Connect();
                RunWindow(new FrmSiteStatus(conn.Con), form =>
                {
                    DataGridView sites = Find<DataGridView>(form, "dgvSiteStatus");
                    // Rows hold the StandIn's own site, then the added one. Column 2 holds a
                    // different key for each.
                    Assert.Equal(2, sites.Rows.Count);
                    Assert.Equal(standIn.State.SiteId, sites.Rows[0].Cells[0].Value);
                    Assert.Equal("@FrmSiteStatus_KEY_4", sites.Rows[0].Cells[2].Value);
                    Assert.Equal(standIn.State.SiteId + 1, sites.Rows[1].Cells[0].Value);
                    Assert.Equal("@FrmSiteStatus_KEY_5", sites.Rows[1].Cells[2].Value);
                });
            }
        }

        /// <summary>
        /// The licensing stand-in refuses every audit; the refusal is what the window shows.
        /// </summary>
        [Fact]
        public void FeaturesReadOnlineShowTheLicenceRefusalAndAreKeptForTheOfflineView()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                // A fresh folder named by a GUID in "N" format (32 hex digits, no hyphens) keeps
                // runs apart.
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                try
                {
                    // The first window reads the features online as ADMIN and keeps them in the
                    // folder.
                    RunWindow(new FrmFeatureStatus(conn.Con, UserRolesEnum.ADMIN, null, folder), form =>
                    {
                        Assert.Equal("STANDIN0001", Find<Label>(form, "lblSerialNumberValue").Text);
                        Assert.Equal(CllCode.CLL_NO_LICENSE_AVAILABLE.Description(), Find<Label>(form, "lblLicenseAuditValue").Text);
                        DataGridView features = Find<DataGridView>(form, "dgvFeatures");
                        Assert.Equal(2, features.Rows.Count);
                        // Row 1 of the online view has "4" in column 2, and the offline view must
                        // show the same value.
                        Assert.Equal("4", features.Rows[1].Cells[2].Value);
                    });
                    // Built only from the cache folder, so it shows what the online window stored
                    // there, with the serial number in column 0.
                    RunWindow(new FrmFeatureStatus(new CpDeviceInfoCache(folder)), form =>
                    {
                        DataGridView features = Find<DataGridView>(form, "dgvFeatures");
                        Assert.Equal(2, features.Rows.Count);
                        Assert.Equal("STANDIN0001", features.Rows[1].Cells[0].Value);
                        Assert.Equal("4", features.Rows[1].Cells[2].Value);
                    });
                }
                finally
                {
                    // Removes the folder and everything in it, even when an assertion failed.
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
