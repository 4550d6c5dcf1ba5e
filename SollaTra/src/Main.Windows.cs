using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using CPFormsControlsLib;
using CPFormsControlsLib.AirLog;
using CPFormsControlsLib.Configuration;
using CPFormsControlsLib.Failover;
using CPFormsControlsLib.FileUpload;
using CPFormsControlsLib.Firmware;
using CPFormsControlsLib.MelderiaDateTime;
using CPFormsControlsLib.MultiSite;
using CPFormsControlsLib.SiteStatus;
using CPFormsControlsLib.UserReg;
using CPFormsControlsLib.XclControlsLib;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Failover;
using SytaDor.UserRole;
using SytaDor.Util;
using SollaTra.RealTimeDisplay;
using SollaTra.XRI.Backup;
using SollaTra.SiteDashboard;
using XRC9000WpfLib.Rtd.DataProviders;

namespace SollaTra
{
    public partial class Main : Form, IMainFrm
    {
        /// <summary>
        /// The help file that Help > Contents opens, in the program's folder.
        /// </summary>
        private const string HELP_FILE_NAME = "NetworkManager.chm";

        #region Window Methods

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Leaving the program logs off every controller.
            if (netConnMgr != null)
            {
                foreach (MelderiaNetConnection connection in netConnMgr.Connections)
                {
                    netConnMgr.Disconnect(connection);
                }
            }
        }

        private void CloseForm()
        {
            Close();
        }

        /// <summary>
        /// Closes every child window except the site dashboard, which stays to pick the next site.
        /// A window that asks before closing is closed without asking.
        /// </summary>
        private void CloseAllForms()
        {
            foreach (Form child in MdiChildren)
            {
                if (child != siteDashboard)
                {
                    IForceClose forceClose = child as IForceClose;
                    if (forceClose != null)
                    {
                        forceClose.ForceClose();
                    }
                    else
                    {
                        child.Close();
                    }
                }
            }
        }

        /// <summary>
        /// A button in the window bar that brings the form to the front. The caller keeps it in the
        /// form's Tag and removes it when the form closes.
        /// </summary>
        private Button AddWindowButton(Form form)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.Text = form.Text;
            button.Tag = form;
            button.Click += windowButton_Click;
            flpWindowButtons.Controls.Add(button);
            return button;
        }

        private void windowButton_Click(object sender, EventArgs e)
        {
            Form form = (Form)((Button)sender).Tag;
            if (form.WindowState == FormWindowState.Minimized)
            {
                // Mono gives a minimized MDI child its size back only on the way from Maximized;
                // straight to Normal it keeps the size of its minimized bar.
                form.WindowState = FormWindowState.Maximized;
                form.WindowState = FormWindowState.Normal;
            }
            form.Activate();
        }

        /// <summary>
        /// The window button of the active child window is shown in bold.
        /// </summary>
        private void Main_MdiChildActivate(object sender, EventArgs e)
        {
            foreach (Control control in flpWindowButtons.Controls)
            {
                if (control.Tag != null && control.Tag == ActiveMdiChild)
                {
                    control.Font = new Font(flpWindowButtons.Font, FontStyle.Bold);
                }
                else
                {
                    control.Font = flpWindowButtons.Font;
                }
            }
        }

        /// <summary>
        /// Shows a child window for a menu item: the window gets a window button, and the item is
        /// disabled and marked open until the window closes.
        /// </summary>
        private void ShowChildWindow(Form form, ToolStripMenuItem menuItem)
        {
            form.Tag = AddWindowButton(form);
            form.FormClosed += (sender, e) => ChildWindowClosed((Form)sender, menuItem);
            form.MdiParent = this;
            menuItem.Enabled = false;
            menuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            form.Show();
        }

        private void ChildWindowClosed(Form form, ToolStripMenuItem menuItem)
        {
            ToggleMenuItemEnabled(menuItem);
            Button button = form.Tag as Button;
            if (button != null)
            {
                flpWindowButtons.Controls.Remove(button);
            }
        }

        /// <summary>
        /// False, after telling the user, while the user registration or the multi-site window is
        /// open: one settings window at a time edits the site.
        /// </summary>
        private bool CheckForOpenSettings()
        {
            bool isNoneOpen = true;
            if (userRegForm != null || multiSiteForm != null)
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Main_OpenSettings_KEY_1"),
                    Translator.Lang.GetString("@Main_OpenSettings_KEY_2"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                isNoneOpen = false;
            }
            return isNoneOpen;
        }

        #endregion

        #region Menu State Methods

        /// <summary>
        /// Disables the whole menu except Help, or enables it again: for a selected site as its
        /// user role allows, otherwise every item that has no open window.
        /// </summary>
        private void ToggleMainMenuStatePreserveX(bool isEnabled)
        {
            if (isEnabled && SelectedConnection != null)
            {
                SetMenuStatus(true);
            }
            else
            {
                foreach (ToolStripItem item in menuStrip1.Items)
                {
                    if (item != helpToolStripMenuItem)
                    {
                        item.Enabled = isEnabled && !item.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX);
                    }
                }
            }
        }

        /// <summary>
        /// Disables every menu, then, when enabled and a site is selected, opens the menus that
        /// the user's role on that site allows. A controller that is the inactive one of a
        /// redundant pair keeps only what works there.
        /// </summary>
        private void SetMenuStatus(bool isEnabled)
        {
            foreach (ToolStripItem item in menuStrip1.Items)
            {
                item.Enabled = false;
            }

            MelderiaNetConnection selCon = SelectedConnection;
            if (isEnabled && selCon != null)
            {
                switch (selCon.LastKnowUserRole)
                {
                    case UserRolesEnum.ADMIN:
                        SetAdminRoleMenu(true);
                        break;
                    case UserRolesEnum.MANAGER:
                        SetManagerRoleMenu(true);
                        break;
                    case UserRolesEnum.MONITOR:
                        SetMonitorRoleMenu(true);
                        break;
                    case UserRolesEnum.ACCOUNTANT:
                        SetAccountRoleMenu(true);
                        break;
                    default:
                        // As on the XRI menu, another role gets only the dashboard, besides leaving,
                        // the windows and help.
                        sitedashboardToolStripMenuItem.Enabled = !sitedashboardToolStripMenuItem.Text.EndsWith(OPEN_MENU_ITEM_SUFFIX);
                        disconnectToolStripMenuItem1.Enabled = true;
                        windowsToolStripMenuItem.Enabled = true;
                        helpToolStripMenuItem.Enabled = true;
                        break;
                }

                if (selectedControlRole != FailoverRole.STAND_ALONE && selectedControlState == FailoverState.Inactive)
                {
                    InactiveControllerMenu();
                }
            }
        }

        #endregion

        #region Site Methods

        /// <summary>
        /// Opens the site dashboard once. Later calls only restore it from minimized. Calls from
        /// other threads are posted to the UI thread and return immediately.
        /// </summary>
        private void LoadSiteDashBoard()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadSiteDashBoard));
                return;
            }

            disconnectToolStripMenuItem1.Enabled = true;

            if (CheckForOpenSettings())
            {
                if (siteDashboard == null)
                {
                    siteDashboard = new SiteDashboardForm(this, netConnMgr);
                    siteDashboard.StartPosition = FormStartPosition.Manual;
                    siteDashboard.Tag = AddWindowButton(siteDashboard);
                    siteDashboard.FormClosed += siteDashboard_FormClosed;
                    siteDashboard.MdiParent = this;
                    siteDashboard.Show();
                    sitedashboardToolStripMenuItem.Enabled = false;
                    sitedashboardToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                }
                else if (siteDashboard.WindowState == FormWindowState.Minimized)
                {
                    siteDashboard.WindowState = FormWindowState.Normal;
                }
            }
        }

        private void siteDashboard_FormClosed(object sender, FormClosedEventArgs e)
        {
            ToggleMenuItemEnabled(sitedashboardToolStripMenuItem);
            ToggleMenuItemEnabled(xriSiteDashboardToolStripMenuItem);
            Form dashboard = (Form)sender;
            if (dashboard.Tag != null && dashboard.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)dashboard.Tag);
            }
            siteDashboard = null;
        }

        /// <summary>
        /// Fills the status strip and the menus from the selected site's handshake info,
        /// configuration and connection args: site number, network id, version, reboots and
        /// controller role. With no selected site it disables the menus and blanks the status
        /// fields. It always runs on the UI thread.
        /// </summary>
        private void DisplaySiteDetails()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DisplaySiteDetails));
                return;
            }

            MelderiaNetConnection selCon = SelectedConnection;
            CyritraMelderiaInfoResp nir;
            if (selCon != null)
            {
                if ((nir = selCon.LastKnownMelderiaInfo) != null)
                {
                    tssNumberOfReboots.Text = String.Format(Translator.Lang.GetString("@Main_KEY_14"), nir.MelderiaReboots != (ulong)0 ? nir.MelderiaReboots.ToString() : Translator.Lang.GetString("@Main_KEY_15"));
                    tssSiteVersion.Text = String.Format(Translator.Lang.GetString("@Main_KEY_94"), nir.GetMelderiaVersion, DisplayVersion(nir));
                    tssControllerRole.Text = String.Format(Translator.Lang.GetString("@Main_SiteDetails_KEY_1"), nir.Role.Description(), nir.State.Description());
                    selectedControlRole = nir.Role;
                    selectedControlState = nir.State;
                }
                else
                {
                    tssControllerRole.Text = "";
                    tssSiteVersion.Text = String.Format(Translator.Lang.GetString("@Main_KEY_17"));
                }

                if (selCon.LastKnownConfiguration != null)
                {
                    tssNetworkId.Text = String.Format(Translator.Lang.GetString("@Main_KEY_18"), selCon.LastKnownConfiguration.LOCAL_NET_ID.ToString());
                    tssSiteNumber.Text = String.Format(Translator.Lang.GetString("@Main_KEY_19"), selCon.LastKnownConfiguration.LOCAL_SITE_ID.ToString());
                    siteId = selCon.LastKnownConfiguration.LOCAL_SITE_ID;
                }
                else
                {
                    tssNetworkId.Text = "";
                    tssSiteNumber.Text = "";
                }

                MelderiaSocketConnectionArgs args = selCon.Args as MelderiaSocketConnectionArgs;
                if (args != null)
                {
                    tssStatus.Text = String.Format(Translator.Lang.GetString("@Main_KEY_21"), args.Host, args.Port.ToString());
                    System.Net.IPAddress ipAddress;
                    if (System.Net.IPAddress.TryParse(args.Host, out ipAddress))
                    {
                        localIpAddress = ipAddress;
                    }
                }
                else if (selCon.Args == null)
                {
                    tssStatus.Text = Translator.Lang.GetString("@Main_KEY_22");
                }

                CurrentUserRole = selCon.LastKnowUserRole;
                if (this.isDispalyUserRole == false)
                {
                    this.Text += String.Format(Translator.Lang.GetString("@Main_KEY_23"), CurrentUserRole.Description());
                    this.isDispalyUserRole = true;
                }

                SetMenuStatus(true);
            }
            else
            {
                SetMenuStatus(false);
                tssSiteVersion.Text = "";
                tssSiteNumber.Text = "";
                tssNetworkId.Text = "";
                tssControllerRole.Text = "";
                tssStatus.Text = Translator.Lang.GetString("@Main_KEY_22");
            }
        }

        /// <summary>
        /// Site Control > Reboot: asks first, then reboots the site.
        /// </summary>
        private void RebootSite(MelderiaNetConnection netConnection)
        {
            if (netConnection != null)
            {
                RebootSite(netConnection.Con, false);
            }
        }

        /// <summary>
        /// Sends the reboot request to the site of the connection; isConfirmed is true after a saved
        /// change that the user already agreed to reboot for, otherwise the user is asked first.
        /// When the site acknowledges, the connection is closed, the user is told and gives the
        /// login, and the connection manager reconnects once the site has had REBOOT_TIMEOUT_MS to
        /// restart.
        /// </summary>
        private void RebootSite(MelderiaConnection connection, bool isConfirmed)
        {
            MelderiaNetConnection netConnection = null;
            if (netConnMgr != null && connection != null)
            {
                netConnection = netConnMgr.Connections.Find(c => c.Con == connection);
            }

            if (netConnection != null && (isConfirmed ||
                MessageBox.Show(this, Translator.Lang.GetString("@Main_Reboot_KEY_1"), Translator.Lang.GetString("@Main_Reboot_KEY_2"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                CyritraTrans transaction = new CyritraTrans(connection);
                MelderiaNetMsg reply = transaction.SendWait(new CyritraReboot());
                if (reply is CyritraAck)
                {
                    netConnMgr.Disconnect(netConnection);
                    MessageBox.Show(this, Translator.Lang.GetString("@Main_Reboot_KEY_3"), Translator.Lang.GetString("@Main_Reboot_KEY_2"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // A reconnect logs in afresh, so the user gives the login, as for the site
                    // dashboard's Connect.
                    using (SiteReconnectForm login = new SiteReconnectForm(netConnection))
                    {
                        if (login.ShowDialog(this) == DialogResult.OK)
                        {
                            netConnection.UserLoginArgs = login.UserLoginArgs;
                            Task.Delay(CommonConfig.REBOOT_TIMEOUT_MS).ContinueWith(task => netConnMgr.Reconnect(netConnection));
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@Main_Reboot_KEY_4"), Translator.Lang.GetString("@Main_Reboot_KEY_2"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Menu Handlers

        /// <summary>
        /// Connect > Socket: asks for the host and port, offering the ones used last (Ip.txt,
        /// Port.txt), and connects that controller with the program's login.
        /// </summary>
        private void socketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (netConnMgr != null)
            {
                using (SocketConnectForm dlg = new SocketConnectForm())
                {
                    int port;
                    if (File.Exists(pathToRecentIp))
                    {
                        dlg.Host = File.ReadAllText(pathToRecentIp).Trim();
                    }
                    if (File.Exists(pathToRecentPort) && Int32.TryParse(File.ReadAllText(pathToRecentPort).Trim(), out port))
                    {
                        dlg.Port = port;
                    }

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        File.WriteAllText(pathToRecentIp, dlg.Host);
                        File.WriteAllText(pathToRecentPort, dlg.Port.ToString());
                        ConnectSite(new MelderiaSocketConnectionArgs { Host = dlg.Host, Port = dlg.Port });
                    }
                }
            }
        }

        /// <summary>
        /// Connect > Serial: asks for the COM port and baud rate and connects that controller with
        /// the program's login.
        /// </summary>
        private void serialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (netConnMgr != null)
            {
                using (SerialConnectForm dlg = new SerialConnectForm())
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        ConnectSite(new MelderiaSerialConnectionArgs { PortName = dlg.PortName, BaudRate = dlg.BaudRate });
                    }
                }
            }
        }

        /// <summary>
        /// Hands a controller to the connection manager with the user, token and device type the
        /// program was started with, and opens the dashboard again so that it lists it.
        /// </summary>
        private void ConnectSite(MelderiaSingleConnectionArgs args)
        {
            MelderiaSingleConnectionArgs startArgs = netConnMgr.Connections[0].Args;
            args.UserName = startArgs.UserName;
            args.SecurityToken = startArgs.SecurityToken;
            args.Device = startArgs.Device;
            netConnMgr.AddConnection(args);

            if (siteDashboard != null)
            {
                siteDashboard.Close();
            }
            LoadSiteDashBoard();
        }

        private void configurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                MelderiaConfigForm configForm = new MelderiaConfigForm(selCon, DisplayAdvancedTab);
                configForm.FormClosed += configForm_FormClosed;
                ShowChildWindow(configForm, configurationToolStripMenuItem);
            }
        }

        /// <summary>
        /// A saved configuration can change the site number and network id the status bar shows.
        /// </summary>
        private void configForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (((MelderiaConfigForm)sender).IsSaved)
            {
                DisplaySiteDetails();
            }
        }

        private void usersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                userRegForm = new UserRegForm(selCon);
                userRegForm.FormClosed += (closedSender, closedArgs) => userRegForm = null;
                ShowChildWindow(userRegForm, usersToolStripMenuItem);
            }
        }

        private void multiSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                multiSiteForm = new MelderiaMultiSiteConfigSpreadsheet(selCon);
                multiSiteForm.FormClosed += (closedSender, closedArgs) => multiSiteForm = null;
                ShowChildWindow(multiSiteForm, multiSiteToolStripMenuItem);
            }
        }

        private void dateTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                DateTimeForm dateTimeForm = new DateTimeForm(selCon, selectedControlState);
                dateTimeForm.FormClosed += dateTime_FormClosed;
                ShowChildWindow(dateTimeForm, dateTimeToolStripMenuItem);
            }
        }

        private void dateTime_FormClosed(object sender, FormClosedEventArgs e)
        {
            DateTimeForm dateTimeForm = (DateTimeForm)sender;
            if (dateTimeForm.DisconnectNeeded)
            {
                dateTimeForm.Connection.Disconnect();
            }
        }

        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                XriBackup backup = new XriBackup(selCon, myPath);
                backup.FormClosed += backup_FormClosed;
                ShowChildWindow(backup, backupToolStripMenuItem);
            }
        }

        private void backup_FormClosed(object sender, FormClosedEventArgs e)
        {
            XriBackup backup = (XriBackup)sender;
            if (backup.rebootNeeded)
            {
                RebootSite(backup.Connection, true);
            }
        }

        private void rebootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RebootSite(SelectedConnection);
        }

        private void oTAFirmwareFileToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                MelderiaOtaFileUpload upload = new MelderiaOtaFileUpload(selCon, MelderiaOtaFileUpload.UPLOAD_TYPES.FIRMWARE);
                upload.FormClosed += otaFirmwareUpload_FormClosed;
                SubscribeToUdp(upload);
                ShowChildWindow(upload, oTAFirmwareFileToolStripMenuItem);
            }
        }

        private void otaFirmwareUpload_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnsubscribeFromUdp((Form)sender);
            SetUdpProcessState(UploadDownloadType.UPLOAD_FIRMWARE, false);
        }

        private void firmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                MelderiaFirmwareForm ffm = new MelderiaFirmwareForm(selCon);
                ffm.Tag = AddWindowButton(ffm);
                ffm.FormClosed += new FormClosedEventHandler(ff_FormClosed);
                SubscribeToUdp(ffm);
                ffm.MdiParent = this;
                ffm.Show();
                firmwareToolStripMenuItem.Enabled = false;
                firmwareToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        /// <summary>
        /// As xriFf_FormClosed: after a chosen upgrade the modal status dialog runs it, and the
        /// site is disconnected when it succeeds; otherwise the role menus are applied again.
        /// </summary>
        private void ff_FormClosed(object sender, FormClosedEventArgs e)
        {
            ToggleMenuItemEnabled(firmwareToolStripMenuItem);
            MelderiaFirmwareForm ffm = (MelderiaFirmwareForm)sender;
            ffm.Hide();
            ffm.FormClosed -= ff_FormClosed;
            if (ffm.Tag != null && ffm.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)ffm.Tag);
            }
            UnsubscribeFromUdp(ffm);
            ClearUdpProcessStates();

            MelderiaNetConnection connObj = SelectedConnection;
            if (connObj != null && ffm.IsFirmwareUpgrade)
            {
                MelderiaFirmwareUpgradeStatus fus = new MelderiaFirmwareUpgradeStatus(connObj.Con, ffm.FirmwareUpgradeFileName, connObj.LastKnownConfiguration, false);
                fus.ShowDialog(this);
                if (fus.IsUpgradeSuccessful)
                {
                    connObj.Disconnect();
                }
            }
            else
            {
                SetMenuStatus(true);
            }
        }

        private void statusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                ShowChildWindow(new FrmSiteStatus(selCon.Con), statusToolStripMenuItem);
            }
        }

        private void realTimeDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (selCon != null)
            {
                RtdHost rtdHost = new RtdHost(new RtdNetConnDataProvider(selCon));
                // A double-clicked repeater slot opens the Fast GPS tracking window on that channel.
                rtdHost.ResourceDoubleClicked += (s, args) => ShowFgpsTrackingWindow(args.RepeaterPeerID, args.RepeaterSlot);
                ShowChildWindow(rtdHost, realTimeDisplayToolStripMenuItem);
            }
        }

        private void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection selCon = SelectedConnection;
            if (CheckForOpenSettings() && selCon != null)
            {
                FrmControllerIpAddress ipAddressForm = new FrmControllerIpAddress(selCon.Con);
                ipAddressForm.Tag = AddWindowButton(ipAddressForm);
                ipAddressForm.FormClosed += new FormClosedEventHandler(frmRoleNetwork_FormClosed);
                ipAddressForm.MdiParent = this;
                ipAddressForm.Show();
                settingsToolStripMenuItem1.Enabled = false;
                settingsToolStripMenuItem1.Text += OPEN_MENU_ITEM_SUFFIX;
            }
        }

        /// <summary>
        /// As the export, but the log is saved as it is (SAVE_PROCESS).
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MelderiaNetConnection cyritraCon = SelectedConnection;

            if (!CheckForOpenSettings()) return;

            if (cyritraCon != null)
            {
                AirLogger sa = new AirLogger(cyritraCon.Con, myPath);
                sa.Tag = AddWindowButton(sa);
                sa.FormClosed += new FormClosedEventHandler(sa_FormClosed);
                sa.MdiParent = this;
                sa.AirLoggerSave(false);
                if (!sa.IsDisposed)
                {
                    SetUdpProcessState(UploadDownloadType.SAVE_PROCESS, true);
                    ToggleMainMenuStatePreserveX(false);
                    sa.Show();
                    saveAsToolStripMenuItem.Enabled = false;
                    saveAsToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                }
                else
                {
                    if (sa.Tag != null && sa.Tag is Button)
                    {
                        flpWindowButtons.Controls.Remove((Button)sa.Tag);
                    }
                    ToggleMainMenuStatePreserveX(true);
                    SetUdpProcessState(UploadDownloadType.SAVE_PROCESS, false);
                    ToggleMenuItemEnabled(saveAsToolStripMenuItem);
                    sa.FormClosed -= sa_FormClosed;
                }
            }
        }

        /// <summary>
        /// Help > Contents opens the help file beside the program.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string helpFile = Path.Combine(Application.StartupPath, HELP_FILE_NAME);
            if (File.Exists(helpFile))
            {
                Help.ShowHelp(this, helpFile);
            }
            else
            {
                MessageBox.Show(this, Translator.Lang.GetString("@Main_Help_KEY_1"), Translator.Lang.GetString("@Main_Help_KEY_2"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aboutForm = new AboutForm();
            aboutForm.ShowDialog(this);
            aboutForm.Dispose();
            aboutForm = null;
        }

        #endregion
    }
}
