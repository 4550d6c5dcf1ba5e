namespace SollaTra
{
    public partial class Main : System.Windows.Forms.Form, CPFormsControlsLib.IMainFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.socketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.multiSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.featuresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.dateTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.crStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sitedashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rebootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oTAFirmwareFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oTAFrequencyFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oTACodeplugFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesChangeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fgpsTwToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userRolesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userHealthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoryDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetSiteConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realTimeDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.logsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.airTimeLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.eventLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fgpsHistoricalDataLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem_FgpsLog = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToToolStripMenuItem_FgpsLog = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLogsToolStripMenuItem_FgpsLog = new System.Windows.Forms.ToolStripMenuItem();
            this.faultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.managementStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notificationStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smtpStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tileHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tileVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssNetworkId = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssSiteNumber = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssControllerRole = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssSiteVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssSiteOsVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssNumberOfReboots = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblGenerate = new System.Windows.Forms.ToolStripLabel();
            this.tbGenerate = new System.Windows.Forms.ToolStripTextBox();
            this.btnGenerate = new System.Windows.Forms.ToolStripButton();
            this.flpWindowButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.menuToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.xriMenuStrip = new System.Windows.Forms.MenuStrip();
            this.xriDisconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriSiteDashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.xriContactsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.xriMultiSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.xriFeaturesToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.xriDateTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.xriBackupRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriSiteCtrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriRebootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.xriUploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriPromptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriPropertiesChangeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.xriSiteStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriGatewayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.xriUserRoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriCallLogExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCallLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriCascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.xriTileHorizontoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.xriTileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xriContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.xriAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.xriMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem1,
            this.settingsToolStripMenuItem,
            this.sitedashboardToolStripMenuItem,
            this.siteControlToolStripMenuItem,
            this.realTimeDisplayToolStripMenuItem,
            this.networkToolStripMenuItem,
            this.logsToolStripMenuItem,
            this.faultToolStripMenuItem,
            this.generateToolStripMenuItem,
            this.windowsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Name = "menuStrip1";
            this.menuToolTip.SetToolTip(this.menuStrip1, resources.GetString("menuStrip1.ToolTip"));
            // 
            // connectToolStripMenuItem
            // 
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.socketToolStripMenuItem,
            this.serialToolStripMenuItem});
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            // 
            // socketToolStripMenuItem
            // 
            resources.ApplyResources(this.socketToolStripMenuItem, "socketToolStripMenuItem");
            this.socketToolStripMenuItem.Name = "socketToolStripMenuItem";
            this.socketToolStripMenuItem.Click += new System.EventHandler(this.socketToolStripMenuItem_Click);
            // 
            // serialToolStripMenuItem
            // 
            resources.ApplyResources(this.serialToolStripMenuItem, "serialToolStripMenuItem");
            this.serialToolStripMenuItem.Name = "serialToolStripMenuItem";
            this.serialToolStripMenuItem.Click += new System.EventHandler(this.serialToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem1
            // 
            resources.ApplyResources(this.disconnectToolStripMenuItem1, "disconnectToolStripMenuItem1");
            this.disconnectToolStripMenuItem1.Name = "disconnectToolStripMenuItem1";
            this.disconnectToolStripMenuItem1.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.disconnectToolStripMenuItem1.Click += new System.EventHandler(this.disconnectToolStripMenuItem1_Click);
            // 
            // settingsToolStripMenuItem
            // 
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurationToolStripMenuItem,
            this.toolStripSeparator13,
            this.usersToolStripMenuItem,
            this.toolStripSeparator12,
            this.multiSiteToolStripMenuItem,
            this.toolStripSeparator11,
            this.featuresToolStripMenuItem,
            this.toolStripSeparator2,
            this.dateTimeToolStripMenuItem,
            this.toolStripSeparator1,
            this.backupToolStripMenuItem,
            this.toolStripSeparator4,
            this.crStripMenuItem,
            this.copyUsersToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // configurationToolStripMenuItem
            // 
            resources.ApplyResources(this.configurationToolStripMenuItem, "configurationToolStripMenuItem");
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // usersToolStripMenuItem
            // 
            resources.ApplyResources(this.usersToolStripMenuItem, "usersToolStripMenuItem");
            this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
            this.usersToolStripMenuItem.Click += new System.EventHandler(this.usersToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // multiSiteToolStripMenuItem
            // 
            resources.ApplyResources(this.multiSiteToolStripMenuItem, "multiSiteToolStripMenuItem");
            this.multiSiteToolStripMenuItem.Name = "multiSiteToolStripMenuItem";
            this.multiSiteToolStripMenuItem.Click += new System.EventHandler(this.multiSiteToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // featuresToolStripMenuItem
            // 
            resources.ApplyResources(this.featuresToolStripMenuItem, "featuresToolStripMenuItem");
            this.featuresToolStripMenuItem.Name = "featuresToolStripMenuItem";
            this.featuresToolStripMenuItem.Click += new System.EventHandler(this.featuresToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // dateTimeToolStripMenuItem
            // 
            resources.ApplyResources(this.dateTimeToolStripMenuItem, "dateTimeToolStripMenuItem");
            this.dateTimeToolStripMenuItem.Name = "dateTimeToolStripMenuItem";
            this.dateTimeToolStripMenuItem.Click += new System.EventHandler(this.dateTimeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // backupToolStripMenuItem
            // 
            resources.ApplyResources(this.backupToolStripMenuItem, "backupToolStripMenuItem");
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // crStripMenuItem
            // 
            resources.ApplyResources(this.crStripMenuItem, "crStripMenuItem");
            this.crStripMenuItem.Name = "crStripMenuItem";
            this.crStripMenuItem.Click += new System.EventHandler(this.crStripMenuItem_Click);
            // 
            // copyUsersToolStripMenuItem
            // 
            resources.ApplyResources(this.copyUsersToolStripMenuItem, "copyUsersToolStripMenuItem");
            this.copyUsersToolStripMenuItem.Name = "copyUsersToolStripMenuItem";
            this.copyUsersToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // sitedashboardToolStripMenuItem
            // 
            resources.ApplyResources(this.sitedashboardToolStripMenuItem, "sitedashboardToolStripMenuItem");
            this.sitedashboardToolStripMenuItem.Name = "sitedashboardToolStripMenuItem";
            this.sitedashboardToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.sitedashboardToolStripMenuItem.Click += new System.EventHandler(this.boardToolStripMenuItem_Click);
            // 
            // siteControlToolStripMenuItem
            // 
            resources.ApplyResources(this.siteControlToolStripMenuItem, "siteControlToolStripMenuItem");
            this.siteControlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rebootToolStripMenuItem,
            this.toolStripSeparator3,
            this.uploadToolStripMenuItem,
            this.firmwareToolStripMenuItem,
            this.statusToolStripMenuItem,
            this.fgpsTwToolStripMenuItem,
            this.userRolesToolStripMenuItem,
            this.findUserToolStripMenuItem,
            this.switchToToolStripMenuItem,
            this.userHealthToolStripMenuItem,
            this.factoryDefaultToolStripMenuItem});
            this.siteControlToolStripMenuItem.Name = "siteControlToolStripMenuItem";
            this.siteControlToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // rebootToolStripMenuItem
            // 
            resources.ApplyResources(this.rebootToolStripMenuItem, "rebootToolStripMenuItem");
            this.rebootToolStripMenuItem.Name = "rebootToolStripMenuItem";
            this.rebootToolStripMenuItem.Click += new System.EventHandler(this.rebootToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // uploadToolStripMenuItem
            // 
            resources.ApplyResources(this.uploadToolStripMenuItem, "uploadToolStripMenuItem");
            this.uploadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oTAFirmwareFileToolStripMenuItem,
            this.oTAFrequencyFileToolStripMenuItem,
            this.oTACodeplugFileToolStripMenuItem,
            this.propertiesChangeFileToolStripMenuItem});
            this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
            // 
            // oTAFirmwareFileToolStripMenuItem
            // 
            resources.ApplyResources(this.oTAFirmwareFileToolStripMenuItem, "oTAFirmwareFileToolStripMenuItem");
            this.oTAFirmwareFileToolStripMenuItem.Name = "oTAFirmwareFileToolStripMenuItem";
            this.oTAFirmwareFileToolStripMenuItem.Click += new System.EventHandler(this.oTAFirmwareFileToolStripMenuItem_Click_1);
            // 
            // oTAFrequencyFileToolStripMenuItem
            // 
            resources.ApplyResources(this.oTAFrequencyFileToolStripMenuItem, "oTAFrequencyFileToolStripMenuItem");
            this.oTAFrequencyFileToolStripMenuItem.Name = "oTAFrequencyFileToolStripMenuItem";
            this.oTAFrequencyFileToolStripMenuItem.Click += new System.EventHandler(this.oTAFrequencyFileToolStripMenuItem_Click);
            // 
            // oTACodeplugFileToolStripMenuItem
            // 
            resources.ApplyResources(this.oTACodeplugFileToolStripMenuItem, "oTACodeplugFileToolStripMenuItem");
            this.oTACodeplugFileToolStripMenuItem.Name = "oTACodeplugFileToolStripMenuItem";
            this.oTACodeplugFileToolStripMenuItem.Click += new System.EventHandler(this.oTACodeplugFileToolStripMenuItem_Click);
            // 
            // propertiesChangeFileToolStripMenuItem
            // 
            resources.ApplyResources(this.propertiesChangeFileToolStripMenuItem, "propertiesChangeFileToolStripMenuItem");
            this.propertiesChangeFileToolStripMenuItem.Name = "propertiesChangeFileToolStripMenuItem";
            this.propertiesChangeFileToolStripMenuItem.Click += new System.EventHandler(this.propertiesChangeFileToolStripMenuItem_Click);
            // 
            // firmwareToolStripMenuItem
            // 
            resources.ApplyResources(this.firmwareToolStripMenuItem, "firmwareToolStripMenuItem");
            this.firmwareToolStripMenuItem.Name = "firmwareToolStripMenuItem";
            this.firmwareToolStripMenuItem.Click += new System.EventHandler(this.firmwareToolStripMenuItem_Click);
            // 
            // statusToolStripMenuItem
            // 
            resources.ApplyResources(this.statusToolStripMenuItem, "statusToolStripMenuItem");
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            this.statusToolStripMenuItem.Click += new System.EventHandler(this.statusToolStripMenuItem_Click);
            // 
            // fgpsTwToolStripMenuItem
            // 
            resources.ApplyResources(this.fgpsTwToolStripMenuItem, "fgpsTwToolStripMenuItem");
            this.fgpsTwToolStripMenuItem.Name = "fgpsTwToolStripMenuItem";
            this.fgpsTwToolStripMenuItem.Click += new System.EventHandler(this.fastGPSTrackingWindowToolStripMenuItem_Click);
            // 
            // userRolesToolStripMenuItem
            // 
            resources.ApplyResources(this.userRolesToolStripMenuItem, "userRolesToolStripMenuItem");
            this.userRolesToolStripMenuItem.Name = "userRolesToolStripMenuItem";
            this.userRolesToolStripMenuItem.Click += new System.EventHandler(this.userRolesToolStripMenuItem_Click);
            // 
            // findUserToolStripMenuItem
            // 
            resources.ApplyResources(this.findUserToolStripMenuItem, "findUserToolStripMenuItem");
            this.findUserToolStripMenuItem.Name = "findUserToolStripMenuItem";
            this.findUserToolStripMenuItem.Click += new System.EventHandler(this.findUserToolStripMenuItem_Click);
            // 
            // switchToToolStripMenuItem
            // 
            resources.ApplyResources(this.switchToToolStripMenuItem, "switchToToolStripMenuItem");
            this.switchToToolStripMenuItem.Name = "switchToToolStripMenuItem";
            this.switchToToolStripMenuItem.Click += new System.EventHandler(this.switchToToolStripMenuItem_Click);
            // 
            // userHealthToolStripMenuItem
            // 
            resources.ApplyResources(this.userHealthToolStripMenuItem, "userHealthToolStripMenuItem");
            this.userHealthToolStripMenuItem.Name = "userHealthToolStripMenuItem";
            this.userHealthToolStripMenuItem.Click += new System.EventHandler(this.userHeathToolStripMenuItem_Click);
            // 
            // factoryDefaultToolStripMenuItem
            // 
            resources.ApplyResources(this.factoryDefaultToolStripMenuItem, "factoryDefaultToolStripMenuItem");
            this.factoryDefaultToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetSiteConfigurationToolStripMenuItem});
            this.factoryDefaultToolStripMenuItem.Name = "factoryDefaultToolStripMenuItem";
            // 
            // resetSiteConfigurationToolStripMenuItem
            // 
            resources.ApplyResources(this.resetSiteConfigurationToolStripMenuItem, "resetSiteConfigurationToolStripMenuItem");
            this.resetSiteConfigurationToolStripMenuItem.Name = "resetSiteConfigurationToolStripMenuItem";
            this.resetSiteConfigurationToolStripMenuItem.Click += new System.EventHandler(this.resetSiteConfigurationToolStripMenuItem_Click);
            // 
            // realTimeDisplayToolStripMenuItem
            // 
            resources.ApplyResources(this.realTimeDisplayToolStripMenuItem, "realTimeDisplayToolStripMenuItem");
            this.realTimeDisplayToolStripMenuItem.Name = "realTimeDisplayToolStripMenuItem";
            this.realTimeDisplayToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.realTimeDisplayToolStripMenuItem.Click += new System.EventHandler(this.realTimeDisplayToolStripMenuItem_Click);
            // 
            // networkToolStripMenuItem
            // 
            resources.ApplyResources(this.networkToolStripMenuItem, "networkToolStripMenuItem");
            this.networkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem1});
            this.networkToolStripMenuItem.Name = "networkToolStripMenuItem";
            this.networkToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // settingsToolStripMenuItem1
            // 
            resources.ApplyResources(this.settingsToolStripMenuItem1, "settingsToolStripMenuItem1");
            this.settingsToolStripMenuItem1.Name = "settingsToolStripMenuItem1";
            this.settingsToolStripMenuItem1.Click += new System.EventHandler(this.settingsToolStripMenuItem1_Click);
            // 
            // logsToolStripMenuItem
            // 
            resources.ApplyResources(this.logsToolStripMenuItem, "logsToolStripMenuItem");
            this.logsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.airTimeLogsToolStripMenuItem,
            this.toolStripSeparator9,
            this.eventLogsToolStripMenuItem,
            this.fgpsHistoricalDataLoggingToolStripMenuItem});
            this.logsToolStripMenuItem.Name = "logsToolStripMenuItem";
            this.logsToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // airTimeLogsToolStripMenuItem
            // 
            resources.ApplyResources(this.airTimeLogsToolStripMenuItem, "airTimeLogsToolStripMenuItem");
            this.airTimeLogsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsToolStripMenuItem,
            this.exportToToolStripMenuItem,
            this.clearLogsToolStripMenuItem});
            this.airTimeLogsToolStripMenuItem.Name = "airTimeLogsToolStripMenuItem";
            // 
            // saveAsToolStripMenuItem
            // 
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // exportToToolStripMenuItem
            // 
            resources.ApplyResources(this.exportToToolStripMenuItem, "exportToToolStripMenuItem");
            this.exportToToolStripMenuItem.Name = "exportToToolStripMenuItem";
            this.exportToToolStripMenuItem.Click += new System.EventHandler(this.exportToToolStripMenuItem_Click);
            // 
            // clearLogsToolStripMenuItem
            // 
            resources.ApplyResources(this.clearLogsToolStripMenuItem, "clearLogsToolStripMenuItem");
            this.clearLogsToolStripMenuItem.Name = "clearLogsToolStripMenuItem";
            this.clearLogsToolStripMenuItem.Click += new System.EventHandler(this.clearLogsToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // eventLogsToolStripMenuItem
            // 
            resources.ApplyResources(this.eventLogsToolStripMenuItem, "eventLogsToolStripMenuItem");
            this.eventLogsToolStripMenuItem.Name = "eventLogsToolStripMenuItem";
            this.eventLogsToolStripMenuItem.Click += new System.EventHandler(this.eventLogsToolStripMenuItem_Click);
            // 
            // fgpsHistoricalDataLoggingToolStripMenuItem
            // 
            resources.ApplyResources(this.fgpsHistoricalDataLoggingToolStripMenuItem, "fgpsHistoricalDataLoggingToolStripMenuItem");
            this.fgpsHistoricalDataLoggingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsToolStripMenuItem_FgpsLog,
            this.exportToToolStripMenuItem_FgpsLog,
            this.clearLogsToolStripMenuItem_FgpsLog});
            this.fgpsHistoricalDataLoggingToolStripMenuItem.Name = "fgpsHistoricalDataLoggingToolStripMenuItem";
            // 
            // saveAsToolStripMenuItem_FgpsLog
            // 
            resources.ApplyResources(this.saveAsToolStripMenuItem_FgpsLog, "saveAsToolStripMenuItem_FgpsLog");
            this.saveAsToolStripMenuItem_FgpsLog.Name = "saveAsToolStripMenuItem_FgpsLog";
            this.saveAsToolStripMenuItem_FgpsLog.Click += new System.EventHandler(this.saveAsToolStripMenuItem_FgpsLog_Click);
            // 
            // exportToToolStripMenuItem_FgpsLog
            // 
            resources.ApplyResources(this.exportToToolStripMenuItem_FgpsLog, "exportToToolStripMenuItem_FgpsLog");
            this.exportToToolStripMenuItem_FgpsLog.Name = "exportToToolStripMenuItem_FgpsLog";
            this.exportToToolStripMenuItem_FgpsLog.Click += new System.EventHandler(this.exportToToolStripMenuItem_FgpsLog_Click);
            // 
            // clearLogsToolStripMenuItem_FgpsLog
            // 
            resources.ApplyResources(this.clearLogsToolStripMenuItem_FgpsLog, "clearLogsToolStripMenuItem_FgpsLog");
            this.clearLogsToolStripMenuItem_FgpsLog.Name = "clearLogsToolStripMenuItem_FgpsLog";
            this.clearLogsToolStripMenuItem_FgpsLog.Click += new System.EventHandler(this.clearLogsToolStripMenuItem_FgpsLog_Click);
            // 
            // faultToolStripMenuItem
            // 
            resources.ApplyResources(this.faultToolStripMenuItem, "faultToolStripMenuItem");
            this.faultToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.managementStripMenuItem,
            this.notificationStripMenuItem,
            this.smtpStripMenuItem});
            this.faultToolStripMenuItem.Name = "faultToolStripMenuItem";
            this.faultToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // managementStripMenuItem
            // 
            resources.ApplyResources(this.managementStripMenuItem, "managementStripMenuItem");
            this.managementStripMenuItem.Name = "managementStripMenuItem";
            this.managementStripMenuItem.Click += new System.EventHandler(this.managementStripMenuItem_Click);
            // 
            // notificationStripMenuItem
            // 
            resources.ApplyResources(this.notificationStripMenuItem, "notificationStripMenuItem");
            this.notificationStripMenuItem.Name = "notificationStripMenuItem";
            this.notificationStripMenuItem.Click += new System.EventHandler(this.notificationStripMenuItem_Click);
            // 
            // smtpStripMenuItem
            // 
            resources.ApplyResources(this.smtpStripMenuItem, "smtpStripMenuItem");
            this.smtpStripMenuItem.Name = "smtpStripMenuItem";
            this.smtpStripMenuItem.Click += new System.EventHandler(this.smtpStripMenuItem_Click);
            // 
            // generateToolStripMenuItem
            // 
            resources.ApplyResources(this.generateToolStripMenuItem, "generateToolStripMenuItem");
            this.generateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersToolStripMenuItem1,
            this.groupsToolStripMenuItem});
            this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
            this.generateToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // usersToolStripMenuItem1
            // 
            resources.ApplyResources(this.usersToolStripMenuItem1, "usersToolStripMenuItem1");
            this.usersToolStripMenuItem1.Name = "usersToolStripMenuItem1";
            this.usersToolStripMenuItem1.Click += new System.EventHandler(this.usersToolStripMenuItem1_Click);
            // 
            // groupsToolStripMenuItem
            // 
            resources.ApplyResources(this.groupsToolStripMenuItem, "groupsToolStripMenuItem");
            this.groupsToolStripMenuItem.Name = "groupsToolStripMenuItem";
            this.groupsToolStripMenuItem.Click += new System.EventHandler(this.groupsToolStripMenuItem_Click);
            // 
            // windowsToolStripMenuItem
            // 
            resources.ApplyResources(this.windowsToolStripMenuItem, "windowsToolStripMenuItem");
            this.windowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.toolStripSeparator7,
            this.tileHorizontallyToolStripMenuItem,
            this.toolStripSeparator8,
            this.tileVerticallyToolStripMenuItem});
            this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
            this.windowsToolStripMenuItem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // cascadeToolStripMenuItem
            // 
            resources.ApplyResources(this.cascadeToolStripMenuItem, "cascadeToolStripMenuItem");
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tileHorizontallyToolStripMenuItem
            // 
            resources.ApplyResources(this.tileHorizontallyToolStripMenuItem, "tileHorizontallyToolStripMenuItem");
            this.tileHorizontallyToolStripMenuItem.Name = "tileHorizontallyToolStripMenuItem";
            this.tileHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontallyToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // tileVerticallyToolStripMenuItem
            // 
            resources.ApplyResources(this.tileVerticallyToolStripMenuItem, "tileVerticallyToolStripMenuItem");
            this.tileVerticallyToolStripMenuItem.Name = "tileVerticallyToolStripMenuItem";
            this.tileVerticallyToolStripMenuItem.Click += new System.EventHandler(this.tileVerticallyToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.toolStripSeparator10,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // contentsToolStripMenuItem
            // 
            resources.ApplyResources(this.contentsToolStripMenuItem, "contentsToolStripMenuItem");
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssStatus,
            this.tssNetworkId,
            this.tssSiteNumber,
            this.tssControllerRole,
            this.tssSiteVersion,
            this.tssSiteOsVersion,
            this.tssNumberOfReboots});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Name = "statusStrip1";
            this.menuToolTip.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
            // 
            // tssStatus
            // 
            resources.ApplyResources(this.tssStatus, "tssStatus");
            this.tssStatus.Name = "tssStatus";
            // 
            // tssNetworkId
            // 
            resources.ApplyResources(this.tssNetworkId, "tssNetworkId");
            this.tssNetworkId.Name = "tssNetworkId";
            // 
            // tssSiteNumber
            // 
            resources.ApplyResources(this.tssSiteNumber, "tssSiteNumber");
            this.tssSiteNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tssSiteNumber.Name = "tssSiteNumber";
            // 
            // tssControllerRole
            // 
            resources.ApplyResources(this.tssControllerRole, "tssControllerRole");
            this.tssControllerRole.BackColor = System.Drawing.SystemColors.Control;
            this.tssControllerRole.Name = "tssControllerRole";
            // 
            // tssSiteVersion
            // 
            resources.ApplyResources(this.tssSiteVersion, "tssSiteVersion");
            this.tssSiteVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tssSiteVersion.Name = "tssSiteVersion";
            // 
            // tssSiteOsVersion
            // 
            resources.ApplyResources(this.tssSiteOsVersion, "tssSiteOsVersion");
            this.tssSiteOsVersion.Name = "tssSiteOsVersion";
            // 
            // tssNumberOfReboots
            // 
            resources.ApplyResources(this.tssNumberOfReboots, "tssNumberOfReboots");
            this.tssNumberOfReboots.Name = "tssNumberOfReboots";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblGenerate,
            this.tbGenerate,
            this.btnGenerate});
            this.toolStrip1.Name = "toolStrip1";
            this.menuToolTip.SetToolTip(this.toolStrip1, resources.GetString("toolStrip1.ToolTip"));
            // 
            // lblGenerate
            // 
            resources.ApplyResources(this.lblGenerate, "lblGenerate");
            this.lblGenerate.Name = "lblGenerate";
            // 
            // tbGenerate
            // 
            resources.ApplyResources(this.tbGenerate, "tbGenerate");
            // Mono lays a ToolStripTextBox out at its TextBox's preferred width, which is 0 there.
            this.tbGenerate.TextBox.MinimumSize = new System.Drawing.Size(this.tbGenerate.Width, 0);
            this.tbGenerate.Name = "tbGenerate";
            // 
            // btnGenerate
            // 
            resources.ApplyResources(this.btnGenerate, "btnGenerate");
            this.btnGenerate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnGenerate.Image = global::SollaTra.Properties.Resources.MainBtnGenerateImage;
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // flpWindowButtons
            // 
            resources.ApplyResources(this.flpWindowButtons, "flpWindowButtons");
            this.flpWindowButtons.BackColor = System.Drawing.Color.White;
            this.flpWindowButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flpWindowButtons.Name = "flpWindowButtons";
            this.menuToolTip.SetToolTip(this.flpWindowButtons, resources.GetString("flpWindowButtons.ToolTip"));
            // 
            // xriMenuStrip
            // 
            resources.ApplyResources(this.xriMenuStrip, "xriMenuStrip");
            this.xriMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xriDisconnectToolStripMenuItem,
            this.xriSiteDashboardToolStripMenuItem,
            this.xriSettingToolStripMenuItem,
            this.xriSiteCtrlToolStripMenuItem,
            this.xriNetworkToolStripMenuItem,
            this.xriLogToolStripMenuItem,
            this.xriWindowsToolStripMenuItem,
            this.xriHelpToolStripMenuItem});
            this.xriMenuStrip.Name = "xriMenuStrip";
            this.menuToolTip.SetToolTip(this.xriMenuStrip, resources.GetString("xriMenuStrip.ToolTip"));
            // 
            // xriDisconnectToolStripMenuItem
            // 
            resources.ApplyResources(this.xriDisconnectToolStripMenuItem, "xriDisconnectToolStripMenuItem");
            this.xriDisconnectToolStripMenuItem.Name = "xriDisconnectToolStripMenuItem";
            this.xriDisconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem1_Click);
            // 
            // xriSiteDashboardToolStripMenuItem
            // 
            resources.ApplyResources(this.xriSiteDashboardToolStripMenuItem, "xriSiteDashboardToolStripMenuItem");
            this.xriSiteDashboardToolStripMenuItem.Name = "xriSiteDashboardToolStripMenuItem";
            this.xriSiteDashboardToolStripMenuItem.Click += new System.EventHandler(this.xriSiteDashboardToolStripMenuItem_Click);
            // 
            // xriSettingToolStripMenuItem
            // 
            resources.ApplyResources(this.xriSettingToolStripMenuItem, "xriSettingToolStripMenuItem");
            this.xriSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xriConfigurationToolStripMenuItem,
            this.toolStripSeparator14,
            this.xriContactsToolStripMenuItem,
            this.toolStripSeparator16,
            this.xriMultiSitesToolStripMenuItem,
            this.toolStripSeparator15,
            this.xriFeaturesToolStrip,
            this.toolStripSep1,
            this.xriDateTimeToolStripMenuItem,
            this.toolStripSeparator21,
            this.xriBackupRestoreToolStripMenuItem});
            this.xriSettingToolStripMenuItem.Name = "xriSettingToolStripMenuItem";
            // 
            // xriConfigurationToolStripMenuItem
            // 
            resources.ApplyResources(this.xriConfigurationToolStripMenuItem, "xriConfigurationToolStripMenuItem");
            this.xriConfigurationToolStripMenuItem.Name = "xriConfigurationToolStripMenuItem";
            this.xriConfigurationToolStripMenuItem.Click += new System.EventHandler(this.xriConfigurationToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // xriContactsToolStripMenuItem
            // 
            resources.ApplyResources(this.xriContactsToolStripMenuItem, "xriContactsToolStripMenuItem");
            this.xriContactsToolStripMenuItem.Name = "xriContactsToolStripMenuItem";
            this.xriContactsToolStripMenuItem.Click += new System.EventHandler(this.xriContactsToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // xriMultiSitesToolStripMenuItem
            // 
            resources.ApplyResources(this.xriMultiSitesToolStripMenuItem, "xriMultiSitesToolStripMenuItem");
            this.xriMultiSitesToolStripMenuItem.Name = "xriMultiSitesToolStripMenuItem";
            this.xriMultiSitesToolStripMenuItem.Click += new System.EventHandler(this.xriMultiSitesToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // xriFeaturesToolStrip
            // 
            resources.ApplyResources(this.xriFeaturesToolStrip, "xriFeaturesToolStrip");
            this.xriFeaturesToolStrip.Name = "xriFeaturesToolStrip";
            this.xriFeaturesToolStrip.Click += new System.EventHandler(this.featuresToolStripMenuItem_Click);
            // 
            // toolStripSep1
            // 
            resources.ApplyResources(this.toolStripSep1, "toolStripSep1");
            this.toolStripSep1.Name = "toolStripSep1";
            // 
            // xriDateTimeToolStripMenuItem
            // 
            resources.ApplyResources(this.xriDateTimeToolStripMenuItem, "xriDateTimeToolStripMenuItem");
            this.xriDateTimeToolStripMenuItem.Name = "xriDateTimeToolStripMenuItem";
            this.xriDateTimeToolStripMenuItem.Click += new System.EventHandler(this.xriDateTimeToolStripMenuItem_Click);
            // 
            // toolStripSeparator21
            // 
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            // 
            // xriBackupRestoreToolStripMenuItem
            // 
            resources.ApplyResources(this.xriBackupRestoreToolStripMenuItem, "xriBackupRestoreToolStripMenuItem");
            this.xriBackupRestoreToolStripMenuItem.Name = "xriBackupRestoreToolStripMenuItem";
            this.xriBackupRestoreToolStripMenuItem.Click += new System.EventHandler(this.xriBackupRestoreToolStripMenuItem_Click);
            // 
            // xriSiteCtrlToolStripMenuItem
            // 
            resources.ApplyResources(this.xriSiteCtrlToolStripMenuItem, "xriSiteCtrlToolStripMenuItem");
            this.xriSiteCtrlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xriRebootToolStripMenuItem,
            this.toolStripSeparator20,
            this.xriUploadToolStripMenuItem,
            this.xriFirmwareToolStripMenuItem,
            this.toolStripSeparator17,
            this.xriSiteStatusToolStripMenuItem,
            this.xriGatewayToolStripMenuItem,
            this.toolStripSeparator18,
            this.xriUserRoleToolStripMenuItem});
            this.xriSiteCtrlToolStripMenuItem.Name = "xriSiteCtrlToolStripMenuItem";
            // 
            // xriRebootToolStripMenuItem
            // 
            resources.ApplyResources(this.xriRebootToolStripMenuItem, "xriRebootToolStripMenuItem");
            this.xriRebootToolStripMenuItem.Name = "xriRebootToolStripMenuItem";
            this.xriRebootToolStripMenuItem.Click += new System.EventHandler(this.xriRebootToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            // 
            // xriUploadToolStripMenuItem
            // 
            resources.ApplyResources(this.xriUploadToolStripMenuItem, "xriUploadToolStripMenuItem");
            this.xriUploadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xriPromptToolStripMenuItem,
            this.xriPropertiesChangeFileToolStripMenuItem});
            this.xriUploadToolStripMenuItem.Name = "xriUploadToolStripMenuItem";
            // 
            // xriPromptToolStripMenuItem
            // 
            resources.ApplyResources(this.xriPromptToolStripMenuItem, "xriPromptToolStripMenuItem");
            this.xriPromptToolStripMenuItem.Name = "xriPromptToolStripMenuItem";
            this.xriPromptToolStripMenuItem.Click += new System.EventHandler(this.xriPromptToolStripMenuItem_Click);
            // 
            // xriPropertiesChangeFileToolStripMenuItem
            // 
            resources.ApplyResources(this.xriPropertiesChangeFileToolStripMenuItem, "xriPropertiesChangeFileToolStripMenuItem");
            this.xriPropertiesChangeFileToolStripMenuItem.Name = "xriPropertiesChangeFileToolStripMenuItem";
            this.xriPropertiesChangeFileToolStripMenuItem.Click += new System.EventHandler(this.xriPropertiesChangeFileToolStripMenuItem_Click);
            // 
            // xriFirmwareToolStripMenuItem
            // 
            resources.ApplyResources(this.xriFirmwareToolStripMenuItem, "xriFirmwareToolStripMenuItem");
            this.xriFirmwareToolStripMenuItem.Name = "xriFirmwareToolStripMenuItem";
            this.xriFirmwareToolStripMenuItem.Click += new System.EventHandler(this.xriFirmwareToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // xriSiteStatusToolStripMenuItem
            // 
            resources.ApplyResources(this.xriSiteStatusToolStripMenuItem, "xriSiteStatusToolStripMenuItem");
            this.xriSiteStatusToolStripMenuItem.Name = "xriSiteStatusToolStripMenuItem";
            this.xriSiteStatusToolStripMenuItem.Click += new System.EventHandler(this.xriSiteStatusToolStripMenuItem_Click);
            // 
            // xriGatewayToolStripMenuItem
            // 
            resources.ApplyResources(this.xriGatewayToolStripMenuItem, "xriGatewayToolStripMenuItem");
            this.xriGatewayToolStripMenuItem.Name = "xriGatewayToolStripMenuItem";
            this.xriGatewayToolStripMenuItem.Click += new System.EventHandler(this.xriGatewayToolStripMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // xriUserRoleToolStripMenuItem
            // 
            resources.ApplyResources(this.xriUserRoleToolStripMenuItem, "xriUserRoleToolStripMenuItem");
            this.xriUserRoleToolStripMenuItem.Name = "xriUserRoleToolStripMenuItem";
            this.xriUserRoleToolStripMenuItem.Click += new System.EventHandler(this.xriUserRoleToolStripMenuItem_Click);
            // 
            // xriNetworkToolStripMenuItem
            // 
            resources.ApplyResources(this.xriNetworkToolStripMenuItem, "xriNetworkToolStripMenuItem");
            this.xriNetworkToolStripMenuItem.Name = "xriNetworkToolStripMenuItem";
            this.xriNetworkToolStripMenuItem.Click += new System.EventHandler(this.xriNetworkToolStripMenuItem_Click);
            // 
            // xriLogToolStripMenuItem
            // 
            resources.ApplyResources(this.xriLogToolStripMenuItem, "xriLogToolStripMenuItem");
            this.xriLogToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.callLogToolStripMenuItem,
            this.eventLogToolStripMenuItem});
            this.xriLogToolStripMenuItem.Name = "xriLogToolStripMenuItem";
            // 
            // callLogToolStripMenuItem
            // 
            resources.ApplyResources(this.callLogToolStripMenuItem, "callLogToolStripMenuItem");
            this.callLogToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downLoadToolStripMenuItem,
            this.xriCallLogExportToolStripMenuItem,
            this.clearCallLogToolStripMenuItem});
            this.callLogToolStripMenuItem.Name = "callLogToolStripMenuItem";
            // 
            // downLoadToolStripMenuItem
            // 
            resources.ApplyResources(this.downLoadToolStripMenuItem, "downLoadToolStripMenuItem");
            this.downLoadToolStripMenuItem.Name = "downLoadToolStripMenuItem";
            this.downLoadToolStripMenuItem.Click += new System.EventHandler(this.downLoadToolStripMenuItem_Click);
            // 
            // xriCallLogExportToolStripMenuItem
            // 
            resources.ApplyResources(this.xriCallLogExportToolStripMenuItem, "xriCallLogExportToolStripMenuItem");
            this.xriCallLogExportToolStripMenuItem.Name = "xriCallLogExportToolStripMenuItem";
            this.xriCallLogExportToolStripMenuItem.Click += new System.EventHandler(this.xriCallLogExportToolStripMenuItem_Click);
            // 
            // clearCallLogToolStripMenuItem
            // 
            resources.ApplyResources(this.clearCallLogToolStripMenuItem, "clearCallLogToolStripMenuItem");
            this.clearCallLogToolStripMenuItem.Name = "clearCallLogToolStripMenuItem";
            this.clearCallLogToolStripMenuItem.Click += new System.EventHandler(this.clearCallLogToolStripMenuItem_Click);
            // 
            // eventLogToolStripMenuItem
            // 
            resources.ApplyResources(this.eventLogToolStripMenuItem, "eventLogToolStripMenuItem");
            this.eventLogToolStripMenuItem.Name = "eventLogToolStripMenuItem";
            this.eventLogToolStripMenuItem.Click += new System.EventHandler(this.eventLogToolStripMenuItem_Click);
            // 
            // xriWindowsToolStripMenuItem
            // 
            resources.ApplyResources(this.xriWindowsToolStripMenuItem, "xriWindowsToolStripMenuItem");
            this.xriWindowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xriCascadeToolStripMenuItem,
            this.toolStripSeparator22,
            this.xriTileHorizontoolStripMenuItem,
            this.toolStripSeparator23,
            this.xriTileVerticalToolStripMenuItem});
            this.xriWindowsToolStripMenuItem.Name = "xriWindowsToolStripMenuItem";
            // 
            // xriCascadeToolStripMenuItem
            // 
            resources.ApplyResources(this.xriCascadeToolStripMenuItem, "xriCascadeToolStripMenuItem");
            this.xriCascadeToolStripMenuItem.Name = "xriCascadeToolStripMenuItem";
            this.xriCascadeToolStripMenuItem.Click += new System.EventHandler(this.xriCascadeToolStripMenuItem_Click);
            // 
            // toolStripSeparator22
            // 
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            // 
            // xriTileHorizontoolStripMenuItem
            // 
            resources.ApplyResources(this.xriTileHorizontoolStripMenuItem, "xriTileHorizontoolStripMenuItem");
            this.xriTileHorizontoolStripMenuItem.Name = "xriTileHorizontoolStripMenuItem";
            this.xriTileHorizontoolStripMenuItem.Click += new System.EventHandler(this.xriTileHorizontoolStripMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            // 
            // xriTileVerticalToolStripMenuItem
            // 
            resources.ApplyResources(this.xriTileVerticalToolStripMenuItem, "xriTileVerticalToolStripMenuItem");
            this.xriTileVerticalToolStripMenuItem.Name = "xriTileVerticalToolStripMenuItem";
            this.xriTileVerticalToolStripMenuItem.Click += new System.EventHandler(this.xriTileVerticalToolStripMenuItem_Click);
            // 
            // xriHelpToolStripMenuItem
            // 
            resources.ApplyResources(this.xriHelpToolStripMenuItem, "xriHelpToolStripMenuItem");
            this.xriHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xriContentsToolStripMenuItem,
            this.toolStripSeparator19,
            this.xriAboutToolStripMenuItem});
            this.xriHelpToolStripMenuItem.Name = "xriHelpToolStripMenuItem";
            // 
            // xriContentsToolStripMenuItem
            // 
            resources.ApplyResources(this.xriContentsToolStripMenuItem, "xriContentsToolStripMenuItem");
            this.xriContentsToolStripMenuItem.Name = "xriContentsToolStripMenuItem";
            this.xriContentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            // 
            // xriAboutToolStripMenuItem
            // 
            resources.ApplyResources(this.xriAboutToolStripMenuItem, "xriAboutToolStripMenuItem");
            this.xriAboutToolStripMenuItem.Name = "xriAboutToolStripMenuItem";
            this.xriAboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // Main
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flpWindowButtons);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.xriMenuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.menuToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Shown += new System.EventHandler(this.Main_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.xriMenuStrip.ResumeLayout(false);
            this.xriMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem socketToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem faultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem managementStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notificationStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smtpStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem networkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssStatus;
        private System.Windows.Forms.ToolStripStatusLabel tssNetworkId;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnDashboard;
        private System.Windows.Forms.ToolStripButton btnGenerate;
        private System.Windows.Forms.ToolStripButton btnRealTimeDisplay;
        private System.Windows.Forms.ToolStripButton btnOTASettingsNetwork;
        private System.Windows.Forms.ToolStripButton btnLogs;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripButton btnAbout;
        private System.Windows.Forms.ToolStripStatusLabel tssSiteNumber;
        private System.Windows.Forms.FlowLayoutPanel flpWindowButtons;
        private System.Windows.Forms.ToolStripButton btnCascade;
        private System.Windows.Forms.ToolStripButton btnTileH;
        private System.Windows.Forms.ToolTip menuToolTip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem windowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tileHorizontallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tileVerticallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton btnControllers;
        private System.Windows.Forms.ToolStripButton btnGetSetting;
        private System.Windows.Forms.ToolStripButton btnControllerReboot;
        private System.Windows.Forms.ToolStripButton btnCSFW;
        private System.Windows.Forms.ToolStripStatusLabel tssControllerRole;
        private System.Windows.Forms.ToolStripMenuItem windowSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windows640x480ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windows800x600ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windows1028x768ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mi640x480ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mi800x600ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mi1028x768ToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tssSiteOsVersion;
        private System.Windows.Forms.ToolStripStatusLabel tssSiteVersion;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblGenerate;
        private System.Windows.Forms.ToolStripTextBox tbGenerate;
        private System.Windows.Forms.ToolStripMenuItem sitedashboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem siteControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rebootToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fgpsTwToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userRolesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem realTimeDisplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem airTimeLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem userHealthToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem multiSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem featuresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnGenerateUsersAndGroups;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem oTAFirmwareFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oTAFrequencyFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oTACodeplugFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem factoryDefaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetSiteConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fgpsHistoricalDataLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem_FgpsLog;
        private System.Windows.Forms.ToolStripMenuItem exportToToolStripMenuItem_FgpsLog;
        private System.Windows.Forms.ToolStripMenuItem clearLogsToolStripMenuItem_FgpsLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem crStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tssNumberOfReboots;
        private System.Windows.Forms.ToolStripMenuItem copyUsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesChangeFileToolStripMenuItem;
        private System.Windows.Forms.MenuStrip xriMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem xriDisconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriSiteDashboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem xriContactsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem xriMultiSitesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem xriFeaturesToolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSep1;
        private System.Windows.Forms.ToolStripMenuItem xriDateTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem xriBackupRestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriSiteCtrlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriRebootToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem xriUploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriPromptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriPropertiesChangeFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem xriSiteStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriGatewayToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem xriUserRoleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriNetworkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem callLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downLoadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriCallLogExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearCallLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriWindowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriCascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem xriTileHorizontoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem xriTileVerticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xriContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem xriAboutToolStripMenuItem;
    }
}
