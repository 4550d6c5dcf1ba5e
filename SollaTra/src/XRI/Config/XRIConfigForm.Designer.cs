namespace SollaTra.XRI.Config
{
    partial class XRIConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XRIConfigForm));
            this.tabConfig = new System.Windows.Forms.TabControl();
            this.tabPageConfiguration = new System.Windows.Forms.TabPage();
            this.lblAlias = new System.Windows.Forms.Label();
            this.txtAlias = new System.Windows.Forms.TextBox();
            this.lblTelephoneMode = new System.Windows.Forms.Label();
            this.cboTelephoneMode = new System.Windows.Forms.ComboBox();
            this.tabPageMultisite = new System.Windows.Forms.TabPage();
            this.dgvMultisite = new SollaTra.XRI.Config.XriDgvConfigMultisite();
            this.tabPageSip = new System.Windows.Forms.TabPage();
            this.lblSipServer = new System.Windows.Forms.Label();
            this.txtSipServer = new System.Windows.Forms.TextBox();
            this.lblSipPort = new System.Windows.Forms.Label();
            this.nudSipPort = new System.Windows.Forms.NumericUpDown();
            this.lblSipUserName = new System.Windows.Forms.Label();
            this.txtSipUserName = new System.Windows.Forms.TextBox();
            this.lblSipPassword = new System.Windows.Forms.Label();
            this.txtSipPassword = new System.Windows.Forms.TextBox();
            this.tabPagePin = new System.Windows.Forms.TabPage();
            this.lblPin = new System.Windows.Forms.Label();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tabConfig.SuspendLayout();
            this.tabPageConfiguration.SuspendLayout();
            this.tabPageMultisite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMultisite)).BeginInit();
            this.tabPageSip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSipPort)).BeginInit();
            this.tabPagePin.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.tabPageConfiguration);
            this.tabConfig.Controls.Add(this.tabPageMultisite);
            this.tabConfig.Controls.Add(this.tabPageSip);
            this.tabConfig.Controls.Add(this.tabPagePin);
            resources.ApplyResources(this.tabConfig, "tabConfig");
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.SelectedIndex = 0;
            // 
            // tabPageConfiguration
            // 
            this.tabPageConfiguration.Controls.Add(this.lblAlias);
            this.tabPageConfiguration.Controls.Add(this.txtAlias);
            this.tabPageConfiguration.Controls.Add(this.lblTelephoneMode);
            this.tabPageConfiguration.Controls.Add(this.cboTelephoneMode);
            resources.ApplyResources(this.tabPageConfiguration, "tabPageConfiguration");
            this.tabPageConfiguration.Name = "tabPageConfiguration";
            this.tabPageConfiguration.UseVisualStyleBackColor = true;
            // 
            // lblAlias
            // 
            resources.ApplyResources(this.lblAlias, "lblAlias");
            this.lblAlias.Name = "lblAlias";
            // 
            // txtAlias
            // 
            resources.ApplyResources(this.txtAlias, "txtAlias");
            this.txtAlias.Name = "txtAlias";
            // 
            // lblTelephoneMode
            // 
            resources.ApplyResources(this.lblTelephoneMode, "lblTelephoneMode");
            this.lblTelephoneMode.Name = "lblTelephoneMode";
            // 
            // cboTelephoneMode
            // 
            this.cboTelephoneMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboTelephoneMode, "cboTelephoneMode");
            this.cboTelephoneMode.Name = "cboTelephoneMode";
            // 
            // tabPageMultisite
            // 
            this.tabPageMultisite.Controls.Add(this.dgvMultisite);
            resources.ApplyResources(this.tabPageMultisite, "tabPageMultisite");
            this.tabPageMultisite.Name = "tabPageMultisite";
            this.tabPageMultisite.UseVisualStyleBackColor = true;
            // 
            // dgvMultisite
            // 
            this.dgvMultisite.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvMultisite, "dgvMultisite");
            this.dgvMultisite.Name = "dgvMultisite";
            // 
            // tabPageSip
            // 
            this.tabPageSip.Controls.Add(this.lblSipServer);
            this.tabPageSip.Controls.Add(this.txtSipServer);
            this.tabPageSip.Controls.Add(this.lblSipPort);
            this.tabPageSip.Controls.Add(this.nudSipPort);
            this.tabPageSip.Controls.Add(this.lblSipUserName);
            this.tabPageSip.Controls.Add(this.txtSipUserName);
            this.tabPageSip.Controls.Add(this.lblSipPassword);
            this.tabPageSip.Controls.Add(this.txtSipPassword);
            resources.ApplyResources(this.tabPageSip, "tabPageSip");
            this.tabPageSip.Name = "tabPageSip";
            this.tabPageSip.UseVisualStyleBackColor = true;
            // 
            // lblSipServer
            // 
            resources.ApplyResources(this.lblSipServer, "lblSipServer");
            this.lblSipServer.Name = "lblSipServer";
            // 
            // txtSipServer
            // 
            resources.ApplyResources(this.txtSipServer, "txtSipServer");
            this.txtSipServer.Name = "txtSipServer";
            // 
            // lblSipPort
            // 
            resources.ApplyResources(this.lblSipPort, "lblSipPort");
            this.lblSipPort.Name = "lblSipPort";
            // 
            // nudSipPort
            // 
            resources.ApplyResources(this.nudSipPort, "nudSipPort");
            this.nudSipPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudSipPort.Name = "nudSipPort";
            // 
            // lblSipUserName
            // 
            resources.ApplyResources(this.lblSipUserName, "lblSipUserName");
            this.lblSipUserName.Name = "lblSipUserName";
            // 
            // txtSipUserName
            // 
            resources.ApplyResources(this.txtSipUserName, "txtSipUserName");
            this.txtSipUserName.Name = "txtSipUserName";
            // 
            // lblSipPassword
            // 
            resources.ApplyResources(this.lblSipPassword, "lblSipPassword");
            this.lblSipPassword.Name = "lblSipPassword";
            // 
            // txtSipPassword
            // 
            resources.ApplyResources(this.txtSipPassword, "txtSipPassword");
            this.txtSipPassword.Name = "txtSipPassword";
            this.txtSipPassword.UseSystemPasswordChar = true;
            // 
            // tabPagePin
            // 
            this.tabPagePin.Controls.Add(this.lblPin);
            this.tabPagePin.Controls.Add(this.txtPin);
            resources.ApplyResources(this.tabPagePin, "tabPagePin");
            this.tabPagePin.Name = "tabPagePin";
            this.tabPagePin.UseVisualStyleBackColor = true;
            // 
            // lblPin
            // 
            resources.ApplyResources(this.lblPin, "lblPin");
            this.lblPin.Name = "lblPin";
            // 
            // txtPin
            // 
            resources.ApplyResources(this.txtPin, "txtPin");
            this.txtPin.MaxLength = 8;
            this.txtPin.Name = "txtPin";
            this.txtPin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPin_KeyPress);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // XRIConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabConfig);
            this.Controls.Add(this.pnlButtons);
            this.Name = "XRIConfigForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XRIConfigForm_FormClosing);
            this.Shown += new System.EventHandler(this.XRIConfigForm_Shown);
            this.tabConfig.ResumeLayout(false);
            this.tabPageConfiguration.ResumeLayout(false);
            this.tabPageConfiguration.PerformLayout();
            this.tabPageMultisite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMultisite)).EndInit();
            this.tabPageSip.ResumeLayout(false);
            this.tabPageSip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSipPort)).EndInit();
            this.tabPagePin.ResumeLayout(false);
            this.tabPagePin.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabConfig;
        private System.Windows.Forms.TabPage tabPageConfiguration;
        private System.Windows.Forms.Label lblAlias;
        private System.Windows.Forms.TextBox txtAlias;
        private System.Windows.Forms.Label lblTelephoneMode;
        private System.Windows.Forms.ComboBox cboTelephoneMode;
        private System.Windows.Forms.TabPage tabPageMultisite;
        private XriDgvConfigMultisite dgvMultisite;
        private System.Windows.Forms.TabPage tabPageSip;
        private System.Windows.Forms.Label lblSipServer;
        private System.Windows.Forms.TextBox txtSipServer;
        private System.Windows.Forms.Label lblSipPort;
        private System.Windows.Forms.NumericUpDown nudSipPort;
        private System.Windows.Forms.Label lblSipUserName;
        private System.Windows.Forms.TextBox txtSipUserName;
        private System.Windows.Forms.Label lblSipPassword;
        private System.Windows.Forms.TextBox txtSipPassword;
        private System.Windows.Forms.TabPage tabPagePin;
        private System.Windows.Forms.Label lblPin;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
