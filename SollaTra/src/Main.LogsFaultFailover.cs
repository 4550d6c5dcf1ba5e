using System;
using System.Text;
using System.Windows.Forms;

namespace SollaTra {
    
    
    /// <summary>
    /// Main
    /// </summary>
    public partial class Main : System.Windows.Forms.Form, CPFormsControlsLib.IMainFrm {
        
        private void exportToToolStripMenuItem_Click(object sender, System.EventArgs e) {
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            if (!CheckForOpenSettings()) return;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.AirLog.AirLogger eh = new CPFormsControlsLib.AirLog.AirLogger(cyritraCon.Con, myPath);


                // Setup taskbar button
                eh.Tag = AddWindowButton(eh);

                // Register for the form being closed/hidden so we update the GUI
                eh.FormClosed += new FormClosedEventHandler(et_FormClosed);

                eh.MdiParent = this;
                //do the download and store to a file
                eh.AirLoggerSave(true);
                if (!eh.IsDisposed)
                { 
                    // Register with the UDP binding thread

                    SetUdpProcessState(CPFormsControlsLib.UploadDownloadType.EXPORT_AIRTRACTOR, true);

                    // Disable the Main menu entirely except for the Help Menu
                    ToggleMainMenuStatePreserveX(false);

                    eh.Show();

                    // Prevent more than one
                    exportToToolStripMenuItem.Enabled = false;
                    exportToToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
                }
                else
                {
                    if ((eh.Tag != null) && (eh.Tag is System.Windows.Forms.Button)) {
                        // remove form taskbar button
                        this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)eh.Tag);
                    }
                    this.menuStrip1.Enabled = true;


                    // Enable the Main menu entirely except for the Help Menu
                    ToggleMainMenuStatePreserveX(true);

                    // Unregister with the UDP binding thread
                    SetUdpProcessState(CPFormsControlsLib.UploadDownloadType.EXPORT_AIRTRACTOR, false);

                    // Allow this window to be opened again
                    exportToToolStripMenuItem.Enabled = true;

                    // Set the text back up
                    exportToToolStripMenuItem.Text = exportToToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

                    // remove the above close binding
                    eh.FormClosed -= et_FormClosed;
                }

            }
        } // end exportToToolStripMenuItem_Click

        private void sa_FormClosed(object sender, FormClosedEventArgs e) {
            saveAsToolStripMenuItem.Enabled = true;
            saveAsToolStripMenuItem.Text = saveAsToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }


            SetUdpProcessState(CPFormsControlsLib.UploadDownloadType.SAVE_PROCESS, false);
            menuStrip1.Enabled = true;

            // Enable the Main menu entirely except for the Help Menu
            ToggleMainMenuStatePreserveX(true);
        } // end sa_FormClosed

        private void et_FormClosed(object sender, FormClosedEventArgs e) {
            exportToToolStripMenuItem.Enabled = true;
            exportToToolStripMenuItem.Text = exportToToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }


            SetUdpProcessState(CPFormsControlsLib.UploadDownloadType.EXPORT_AIRTRACTOR, false);
            menuStrip1.Enabled = true;

            // Enable the Main menu entirely except for the Help Menu
            ToggleMainMenuStatePreserveX(true);
        } // end et_FormClosed

        private void clearLogsToolStripMenuItem_Click(object sender, System.EventArgs e) {

            if (MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_49"),
                Translator.Lang.GetString("@Main_KEY_50"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes) {
                SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;
                if (cyritraCon != null) {
                    SytaDor.Connections.CyritraTrans nn4 = new SytaDor.Connections.CyritraTrans(cyritraCon.Con);

                    SytaDor.CyritraAirLoggerClear cyritraAirClear = new SytaDor.CyritraAirLoggerClear();

                    // Wait for a response
                    SytaDor.MelderiaNetMsg myMsg = nn4.SendWait(cyritraAirClear);
                    if (myMsg != null && (CheckAccess(myMsg))) {
                        if (myMsg is SytaDor.CyritraAck) {
                            MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_51"));


                        } else {
                            MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_52"));
                        }

                    } // null check

                } // cyritraCon null check
            } // yesnocancel
        } // end clearLogsToolStripMenuItem_Click

        private void eventLogsToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.EventLogViewer.NewEventViewer nel = new CPFormsControlsLib.EventLogViewer.NewEventViewer(cyritraCon, myPath, appDataTempPath);
                            
                // Setup taskbar button
                nel.Tag = AddWindowButton(nel);

                // Register for the form being closed/hidden so we update the GUI
                nel.FormClosed += new FormClosedEventHandler(ev_FormClosed);

                // Do the needed UDP bindings
                this.SubscribeToUdp(nel);

                nel.MdiParent = this;
                nel.Show();

                // Only one of these windows allowed at a time so prevent another from coming up
                eventLogsToolStripMenuItem.Enabled = false;
                eventLogsToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;

            } else {
                // Nothing connected
            } // cyritraCon null check
        } // end eventLogsToolStripMenuItem_Click

        private void ev_FormClosed(object sender, FormClosedEventArgs e) {
            eventLogsToolStripMenuItem.Enabled = true;
            eventLogsToolStripMenuItem.Text = eventLogsToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }
            // Remove the closing binding
            frm.FormClosed -= new FormClosedEventHandler(ev_FormClosed);

            // Remove the udp binding
            this.UnsubscribeFromUdp(frm);
            SetUdpProcessState(CPFormsControlsLib.UploadDownloadType.EVENT_LOG_EXPORT, false);

            menuStrip1.Enabled = true;

            // Enable the Main menu entirely except for the Help Menu
            ToggleMainMenuStatePreserveX(true);
        } // end ev_FormClosed

        /// <summary>
        /// Checks to see if an error was returned
        /// </summary>
        /// <param name="msg"></param>
        /// <returns>True is they can keep the form open</returns>
        private bool CheckAccess(SytaDor.MelderiaNetMsg msg) {

            bool keepOpen = true;

            if (msg is SytaDor.CyritraNak) {
                // for some reason our message is a "CyritraMessage.CyritraNak" so we know there's
                // some access restrictions, so just close the form.
                if (((SytaDor.CyritraNak)msg).NakReasonCode == CPFormsControlsLib.SiteControlReply.NAK_NO_PRIVILEGE) {
                    MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_54"));
                    keepOpen = false;

                    // Close - May snowball with other windows open
                    Close();
                }
            } // end if CyritraNak

            return keepOpen;
        } // end CheckAccess

        private void userRolesToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.UserRoles.UserRoleManager urm = new CPFormsControlsLib.UserRoles.UserRoleManager(cyritraCon);

                // Setup taskbar button
                urm.Tag = AddWindowButton(urm);

                // Register for the form being closed/hidden so we update the GUI
                urm.FormClosed += new FormClosedEventHandler(ur_FormClosed);

                urm.MdiParent = this;
                urm.Show();


                // Only one of these windows allowed at a time so prevent another from coming up
                userRolesToolStripMenuItem.Enabled = false;
                userRolesToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            } else {
                // Nothing connected
            } // cyritraCon null check
        } // End userRolesToolStripMenuItem_Click

        private void ur_FormClosed(object sender, FormClosedEventArgs e) {
            try {
                userRolesToolStripMenuItem.Enabled = true;
                userRolesToolStripMenuItem.Text = userRolesToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

                // remove form taskbar button
                System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
                if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                    this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
                }
            } catch(ObjectDisposedException ode){
                System.Console.WriteLine("ur_FormClosed - ode : " + ode.ToString());
            } // END TRY/CATCH
        } // End ur_FormClosed

        private void cascadeToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.LayoutMdi(MdiLayout.Cascade);
        } // End cascadeToolStripMenuItem_Click

        private void tileHorizontallyToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        } // End tileHorizontallyToolStripMenuItem_Click

        private void tileVerticallyToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.LayoutMdi(MdiLayout.TileVertical);
        } // End tileVerticallyToolStripMenuItem_Click

        private void disconnectToolStripMenuItem1_Click(object sender, System.EventArgs e) {
            DialogResult result = MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_56"),
                                                Translator.Lang.GetString("@Main_KEY_57"),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning);

            // Exit, close
            if (result == DialogResult.Yes) {
                Close();
            }
        } // End disconnectToolStripMenuItem1_Click

        private void featuresToolStripMenuItem_Click(object sender, System.EventArgs e) {
            CPFormsControlsLib.Features.FrmFeatureStatus fs = null;
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;
            
            // don't hook up a connection when offline!!
            if (cyritraCon == null || isOfflineMode)
            {
                fs = new CPFormsControlsLib.Features.FrmFeatureStatus(diCache);
            } else {
            // we are connected and online.
                fs = new CPFormsControlsLib.Features.FrmFeatureStatus(cyritraCon.Con, cyritraCon.LastKnowUserRole,  cyritraCon.LastKnownConfiguration, diCache.OutputFolder);
            } // END if/else

            // Setup taskbar button
            fs.Tag = AddWindowButton(fs);

            // Register for the form being closed/hidden so we update the GUI
            fs.FormClosed += new FormClosedEventHandler(nf_FormClosed);

            fs.MdiParent = this;
            fs.Show();
            featuresToolStripMenuItem.Enabled = false;

            featuresToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
        } // End featuresToolStripMenuItem_Click

        private void nf_FormClosed(object sender, FormClosedEventArgs e) {
            // Enable the main menu for new windows
            featuresToolStripMenuItem.Enabled = true;
            // reset the menu stripitem's name
            featuresToolStripMenuItem.Text = featuresToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");
            CPFormsControlsLib.Features.FrmFeatureStatus frm = (CPFormsControlsLib.Features.FrmFeatureStatus)sender;
            Button windowButton = (frm.Tag as Button);
            if (windowButton != null) {
                // remove form taskbar button
                this.flpWindowButtons.Controls.Remove(windowButton);
            }
            // remove form binding
            frm.FormClosed -= new FormClosedEventHandler(nf_FormClosed);

            if (!isOfflineMode && frm.IsDisconnectRequired && frm.Connection != null)
            {
                frm.Connection.Disconnect();
            }
        } // End nf_FormClosed

        private void findUserToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.SiteStatus.FrmFindUser ffu = new CPFormsControlsLib.SiteStatus.FrmFindUser(cyritraCon.Con);

                // Setup taskbar button
                ffu.Tag = AddWindowButton(ffu);

                // Register for the form being closed/hidden so we update the GUI
                ffu.FormClosed += new FormClosedEventHandler(findUser_FormClosed);

                ffu.MdiParent = this;
                ffu.Show();

                // Disable this menu
                findUserToolStripMenuItem.Enabled = false;
                findUserToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            } else {

            } // cyritraCon null check
        } // End findUserToolStripMenuItem_Click

        private void findUser_FormClosed(object sender, FormClosedEventArgs e) {
            findUserToolStripMenuItem.Enabled = true;
            findUserToolStripMenuItem.Text = findUserToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }

        } // End findUser_FormClosed

        private void oTACodeplugFileToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            if (!CheckForOpenSettings()) return;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.FileUpload.MelderiaOtaCodeplugUpload cpu = new CPFormsControlsLib.FileUpload.MelderiaOtaCodeplugUpload(cyritraCon);

                // Setup taskbar button
                cpu.Tag = AddWindowButton(cpu);

                // Register for the form being closed/hidden so we update the GUI
                cpu.FormClosed += new FormClosedEventHandler(cp_FormClosed);

                // Do the needed UDP bindings
                this.SubscribeToUdp(cpu);

                cpu.MdiParent = this;
                cpu.Show();

                // Prevent another similar window from opening
                oTACodeplugFileToolStripMenuItem.Enabled = false;
                oTACodeplugFileToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            } else {

            } // cyritraCon null check
        } // End oTACodeplugFileToolStripMenuItem_Click

        private void cp_FormClosed(object sender, FormClosedEventArgs e) {
            oTACodeplugFileToolStripMenuItem.Enabled = true;
            oTACodeplugFileToolStripMenuItem.Text = Translator.Lang.GetString("@Main_KEY_61");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }

            // Remove the udp binding
            this.UnsubscribeFromUdp(frm);
            SetUdpProcessState(CPFormsControlsLib.UploadDownloadType.UPLOAD_CODEPLUG, false);

        } // End cp_FormClosed

        private void oTAFrequencyFileToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            if (!CheckForOpenSettings()) return;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.FileUpload.MelderiaOtaFileUpload cpu = new CPFormsControlsLib.FileUpload.MelderiaOtaFileUpload(cyritraCon, CPFormsControlsLib.FileUpload.MelderiaOtaFileUpload.UPLOAD_TYPES.FREQUENCY_PROGRAMMING);

                // Setup taskbar button
                cpu.Tag = AddWindowButton(cpu);

                // Register for the form being closed/hidden so we update the GUI
                cpu.FormClosed += new FormClosedEventHandler(freqFileUpload_FormClosed);

                // Do the needed UDP bindings
                this.SubscribeToUdp(cpu);

                cpu.MdiParent = this;
                cpu.Show();

                // Prevent another similar window from opening
                oTAFrequencyFileToolStripMenuItem.Enabled = false;
                oTAFrequencyFileToolStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            } else {

            } // cyritraCon null check
        } // End oTAFrequencyFileToolStripMenuItem_Click

        private void freqFileUpload_FormClosed(object sender, FormClosedEventArgs e) {
            oTAFrequencyFileToolStripMenuItem.Enabled = true;
            oTAFrequencyFileToolStripMenuItem.Text = oTAFrequencyFileToolStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }

            // Remove the udp binding
            this.UnsubscribeFromUdp(frm);
            SetUdpProcessState(CPFormsControlsLib.UploadDownloadType.UPLOAD_FREQUENCY, false);
        } // End freqFileUpload_FormClosed

        private void boardToolStripMenuItem_Click(object sender, System.EventArgs e) {

            LoadSiteDashBoard();

        } // End boardToolStripMenuItem_Click

        private void managementStripMenuItem_Click(object sender, System.EventArgs e) {
            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            if (!CheckForOpenSettings()) return;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.AlertsAlarms.FrmAlertAlarmManagement mgmt = new CPFormsControlsLib.AlertsAlarms.FrmAlertAlarmManagement(cyritraCon);

                // Setup taskbar button
                mgmt.Tag = AddWindowButton(mgmt);

                // Register for the form being closed/hidden so we update the GUI
                mgmt.FormClosed += new FormClosedEventHandler(fm_FormClosed);

                mgmt.MdiParent = this;
                mgmt.Show();

                // Prevent another similar window from opening
                managementStripMenuItem.Enabled = false;
                managementStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            } else {

            } // cyritraCon null check
        } // End managementStripMenuItem_Click

        private void fm_FormClosed(object sender, FormClosedEventArgs e) {
            managementStripMenuItem.Enabled = true;
            managementStripMenuItem.Text = Translator.Lang.GetString("@Main_KEY_62");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }


        } // End fm_FormClosed

        private void notificationStripMenuItem_Click(object sender, System.EventArgs e) {
            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            if (!CheckForOpenSettings()) return;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.AlertsAlarms.FrmAlertNotifications notF = new CPFormsControlsLib.AlertsAlarms.FrmAlertNotifications(cyritraCon);


                // Setup taskbar button
                notF.Tag = AddWindowButton(notF);

                // Register for the form being closed/hidden so we update the GUI
                notF.FormClosed += new FormClosedEventHandler(fn_FormClosed);

                notF.MdiParent = this;
                notF.Show();

                // Prevent another similar window from opening
                notificationStripMenuItem.Enabled = false;
                notificationStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            } else {

            } // cyritraCon null check

        } // End notificationStripMenuItem_Click

        private void fn_FormClosed(object sender, FormClosedEventArgs e) {
            notificationStripMenuItem.Enabled = true;
            notificationStripMenuItem.Text = notificationStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }


        } // End fn_FormClosed

        private void smtpStripMenuItem_Click(object sender, System.EventArgs e) {
            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            if (!CheckForOpenSettings()) return;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.AlertsAlarms.FrmSmtpSetup stp = new CPFormsControlsLib.AlertsAlarms.FrmSmtpSetup(cyritraCon.Con);

                // Setup taskbar button
                stp.Tag = AddWindowButton(stp);

                // Register for the form being closed/hidden so we update the GUI
                stp.FormClosed += new FormClosedEventHandler(smtp_FormClosed);

                stp.MdiParent = this;
                stp.Show();

                // Prevent another similar window from opening
                smtpStripMenuItem.Enabled = false;
                smtpStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            } else {

            } // cyritraCon null check

        } // End smtpStripMenuItem_Click

        private void smtp_FormClosed(object sender, FormClosedEventArgs e) {
            smtpStripMenuItem.Enabled = true;
            smtpStripMenuItem.Text = smtpStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }
        } // End smtp_FormClosed

        private void usersToolStripMenuItem1_Click(object sender, System.EventArgs e) {
            GenerateUsers();
        } // End usersToolStripMenuItem1_Click

        private void groupsToolStripMenuItem_Click(object sender, System.EventArgs e) {
            GenerateGroups();
        } // End groupsToolStripMenuItem_Click

        /// <summary>
        /// What btnGenerate creates: groups (Generate > Groups) or users (Generate > Users).
        /// </summary>
        private bool isGenerateGroups;

        private void GenerateGroups() {
            lblGenerate.Text = Translator.Lang.GetString("@Main_KEY_63");
            isGenerateGroups = true;
            ShowGenerate();
        } // End GenerateGroups

        private void GenerateUsers() {
            lblGenerate.Text = Translator.Lang.GetString("@Main_KEY_64");
            isGenerateGroups = false;
            ShowGenerate();
        } // End GenerateUsers

        private void ShowGenerate() {
            lblGenerate.Visible = true;
            tbGenerate.Visible = true;
            btnGenerate.Visible = true;
        } // End ShowGenerate

        /// <summary>
        /// Creates the typed number of users or groups on the selected site, each with the next id
        /// the controller gives (CyritraNewUser/CyritraNewGroup, then CyritraAddUser/CyritraAddGroup).
        /// </summary>
        private void btnGenerate_Click(object sender, System.EventArgs e) {
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;
            int count;
            if (cyritraCon == null || !CheckForOpenSettings()) return;
            if (!int.TryParse(tbGenerate.Text, out count) || count < 1) {
                MessageBox.Show(this, Translator.Lang.GetString("@Main_Generate_KEY_1"), lblGenerate.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SytaDor.Connections.CyritraTrans trans = new SytaDor.Connections.CyritraTrans(cyritraCon.Con);
            for (int created = 0; created < count; created++) {
                SytaDor.MelderiaNetMsg reply = trans.SendWait(isGenerateGroups ? (SytaDor.MelderiaNetMsg)new SytaDor.CyritraNewGroup() : new SytaDor.CyritraNewUser());
                SytaDor.CyritraUserReturn userReturn = reply as SytaDor.CyritraUserReturn;
                if (userReturn != null && userReturn.Records.Count > 0) {
                    SytaDor.MelderiaUnitRecord record = userReturn.Records[0];
                    reply = trans.SendWait(isGenerateGroups ? (SytaDor.MelderiaNetMsg)new SytaDor.CyritraAddGroup { Record = (SytaDor.MelderiaGroup)record }
                        : new SytaDor.CyritraAddUser((SytaDor.MelderiaSu)record));
                }
                if (!(reply is SytaDor.CyritraAck)) {
                    CPFormsControlsLib.General.RefusalMessage.Show(this, reply);
                    return;
                }
            }
            MessageBox.Show(this, Translator.Lang.GetString("@Main_Generate_KEY_2") + " " + count, lblGenerate.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        } // End btnGenerate_Click

        private void frmControllerRole_FormClosed(object sender, FormClosedEventArgs e) {

            crStripMenuItem.Enabled = true;
            crStripMenuItem.Text = crStripMenuItem.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }
        }

        private void frmRoleNetwork_FormClosed(object sender, FormClosedEventArgs e) {

            settingsToolStripMenuItem1.Enabled = true;
            settingsToolStripMenuItem1.Text = settingsToolStripMenuItem1.Text.Replace(OPEN_MENU_ITEM_SUFFIX, "");

            // remove form taskbar button
            System.Windows.Forms.Form frm = (System.Windows.Forms.Form)sender;
            if ((frm.Tag != null) && (frm.Tag is System.Windows.Forms.Button)) {
                this.flpWindowButtons.Controls.Remove((System.Windows.Forms.Button)frm.Tag);
            }

            if (((CPFormsControlsLib.Failover.FrmControllerIpAddress)frm).disconnect) {

                // Disconnect the MELDERIA.Net
                SytaDor.Connections.MelderiaNetConnection ncn = SelectedConnection;

                if (ncn != null)
                {
                    ncn.Con.Disconnect();
                }
            }
        } // End frmRoleNetwork_FormClosed

        private void crStripMenuItem_Click(object sender, System.EventArgs e) {

            // Find the CYRITRA to use to connect to the site
            SytaDor.Connections.MelderiaNetConnection cyritraCon = SelectedConnection;

            if (!CheckForOpenSettings()) return;

            // If connected to a site, then launch
            if (cyritraCon != null) {
                CPFormsControlsLib.Failover.FrmControllerRole crole = new CPFormsControlsLib.Failover.FrmControllerRole(cyritraCon.Con);


                // Setup taskbar button
                crole.Tag = AddWindowButton(crole);

                // Register for the form being closed/hidden so we update the GUI
                crole.FormClosed += new FormClosedEventHandler(frmControllerRole_FormClosed);

                crole.MdiParent = this;
                crole.Show();

                // Prevent another similar window from opening
                crStripMenuItem.Enabled = false;
                crStripMenuItem.Text += OPEN_MENU_ITEM_SUFFIX;
            } else {
                // cyritraCon null check
            }

        } // End crStripMenuItem_Click

        private void switchToToolStripMenuItem_Click(object sender, System.EventArgs e) {
            //Failover: Select Me
            SwitchSiteController();
        }

        private bool ConfirmSwitchSiteController() {

            bool ok2Switch = false;

            SytaDor.Connections.MelderiaNetConnection ncn = SelectedConnection;

            if (ncn != null) {
                StringBuilder sb = new StringBuilder();
                sb.Append(Translator.Lang.GetString("@Main_KEY_69"));

                if (ncn.LastKnownMelderiaInfo != null) {
                    switch (ncn.LastKnownMelderiaInfo.Role) {
                        case SytaDor.Failover.FailoverRole.AssocitedFailover:
                            sb.Append(Translator.Lang.GetString("@Main_KEY_70"));
                            break;
                        case SytaDor.Failover.FailoverRole.MultipleFailovers:
                            sb.Append(Translator.Lang.GetString("@Main_KEY_71"));
                            break;
                        case SytaDor.Failover.FailoverRole.STAND_ALONE:
                        default:
                            sb.Append(Translator.Lang.GetString("@Main_KEY_72"));
                            break;
                    }
                } else {
                    sb.Append(Translator.Lang.GetString("@Main_KEY_73"));
                }
                sb.Append(Translator.Lang.GetString("@Main_KEY_74"));


                DialogResult switchResult;
                switchResult = MessageBox.Show(this, sb.ToString(),Translator.Lang.GetString("@Main_KEY_75"),
                                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (switchResult == DialogResult.Yes) {
                    ok2Switch = true;
                }
            } // END if ncn null check

            return ok2Switch;

        } // End ConfirmSwitchSiteController

        private void SwitchSiteController() {
            if (ConfirmSwitchSiteController()) {
                SytaDor.Connections.MelderiaNetConnection ncn = SelectedConnection;
                if (ncn != null) {

                    // Disable the Main menu entirely except for the Help Menu
                    ToggleMainMenuStatePreserveX(false);

                    SytaDor.Connections.CyritraTrans nn4 = new SytaDor.Connections.CyritraTrans(ncn.Con);

                    SytaDor.CyritraSwitchControllerRequest nnmr = new SytaDor.CyritraSwitchControllerRequest();

                    // Wait for a response
                    SytaDor.MelderiaNetMsg myMsg = nn4.SendWait(nnmr);
                    if (myMsg != null) {
                        if (myMsg is SytaDor.CyritraAck) {

                            StringBuilder sb = new StringBuilder();
                            sb.Append(Translator.Lang.GetString("@Main_KEY_76"));
                            if (ncn.LastKnownMelderiaInfo != null) {
                                switch (ncn.LastKnownMelderiaInfo.Role) {
                                    case SytaDor.Failover.FailoverRole.STAND_ALONE:
                                        sb.Append(Translator.Lang.GetString("@Main_KEY_77"));
                                        break;
                                    case SytaDor.Failover.FailoverRole.AssocitedFailover:
                                        sb.Append(Translator.Lang.GetString("@Main_KEY_78"));
                                        break;
                                    case SytaDor.Failover.FailoverRole.MultipleFailovers:
                                        sb.Append(Translator.Lang.GetString("@Main_KEY_79"));
                                        break;
                                    default:
                                        break;
                                }
                            } else {
                                sb.Append(Translator.Lang.GetString("@Main_KEY_80"));
                            }
                            MessageBox.Show(this, sb.ToString(), Translator.Lang.GetString("@Main_KEY_81"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                            ncn.Disconnect();

                            // Disable the Main menu entirely except for the Help Menu
                            ToggleMainMenuStatePreserveX(false);

                        } else if (myMsg is SytaDor.CyritraNak) {
                            MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_82"), Translator.Lang.GetString("@Main_KEY_83"), MessageBoxButtons.OK, MessageBoxIcon.Stop);

                            // Enable the Main menu entirely except for the Help Menu
                            ToggleMainMenuStatePreserveX(true);
                        }
                    } else {
                        MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_84"), Translator.Lang.GetString("@Main_KEY_85"), MessageBoxButtons.OK, MessageBoxIcon.Stop);


                        // Enable the Main menu entirely except for the Help Menu
                        ToggleMainMenuStatePreserveX(true);

                    } // null check
                } // ncn null check

            } // confirmSwitchSiteController

        } // End SwitchSiteController

        private bool ActivateThisChild(string formName) {
            int i;
            bool found = false;
            for (i = 0; i < this.MdiChildren.Length; i++) {
                if (this.MdiChildren[i].Name == formName) {
                    found = true;
                }
            }
            if (i == 0 || !found) {
                // if 0 then no child forms.
                // if not found then requested child form doesn't exist.
                return false;
            }
            return true;
        }

        private void InactiveControllerMenu() {

            SytaDor.Connections.MelderiaNetConnection ncn = SelectedConnection;

            this.switchToToolStripMenuItem.Enabled = false;  // Use the Switch To title bar menu
            this.faultToolStripMenuItem.Enabled = false;
            this.configurationToolStripMenuItem.Enabled = false;        // Because this a redundant and not active role. We leave this blocked.
            this.usersToolStripMenuItem.Enabled = false;
            this.multiSiteToolStripMenuItem.Enabled = false;
            if (ncn != null && ncn.IsSupport12Features  ) {
                this.oTAFrequencyFileToolStripMenuItem.Enabled = false;
                this.oTAFirmwareFileToolStripMenuItem.Enabled = false;
                this.oTACodeplugFileToolStripMenuItem.Enabled = false;
                this.propertiesChangeFileToolStripMenuItem.Enabled = true; // Only part that function in Inactive redundant mode.
            } else {
                uploadToolStripMenuItem.Enabled = false;
            }
            this.statusToolStripMenuItem.Enabled = false;
            this.userRolesToolStripMenuItem.Enabled = false;
            this.findUserToolStripMenuItem.Enabled = false;
            this.realTimeDisplayToolStripMenuItem.Enabled = false;
            this.backupToolStripMenuItem.Enabled = false;

            this.userHealthToolStripMenuItem.Enabled = false;

            this.fgpsTwToolStripMenuItem.Enabled = false;
            this.fgpsHistoricalDataLoggingToolStripMenuItem.Enabled = false;
        }
    } // end class: Main
} // End namespace SollaTra
