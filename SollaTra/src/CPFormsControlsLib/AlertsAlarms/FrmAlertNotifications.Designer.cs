namespace CPFormsControlsLib.AlertsAlarms
{
    partial class FrmAlertNotifications
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblGroups;
        private System.Windows.Forms.ListBox lbGroups;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.GroupBox grpDetails;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblFromAddress;
        private System.Windows.Forms.TextBox txtFromAddress;
        private System.Windows.Forms.Label lblRecipients;
        private System.Windows.Forms.TextBox txtRecipients;
        private System.Windows.Forms.Label lblSubjectPrefix;
        private System.Windows.Forms.TextBox txtSubjectPrefix;
        private System.Windows.Forms.Label lblTriggers;
        private System.Windows.Forms.CheckedListBox clbTriggers;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtTestLog;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnStore;
        private System.Windows.Forms.Button btnClose;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPFormsControlsLib.AlertsAlarms.FrmAlertNotifications));
            this.lblGroups = new System.Windows.Forms.Label();
            this.lbGroups = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.grpDetails = new System.Windows.Forms.GroupBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblFromAddress = new System.Windows.Forms.Label();
            this.txtFromAddress = new System.Windows.Forms.TextBox();
            this.lblRecipients = new System.Windows.Forms.Label();
            this.txtRecipients = new System.Windows.Forms.TextBox();
            this.lblSubjectPrefix = new System.Windows.Forms.Label();
            this.txtSubjectPrefix = new System.Windows.Forms.TextBox();
            this.lblTriggers = new System.Windows.Forms.Label();
            this.clbTriggers = new System.Windows.Forms.CheckedListBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtTestLog = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnStore = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGroups
            // 
            resources.ApplyResources(this.lblGroups, "lblGroups");
            this.lblGroups.Name = "lblGroups";
            // 
            // lbGroups
            // 
            resources.ApplyResources(this.lbGroups, "lbGroups");
            this.lbGroups.FormattingEnabled = true;
            this.lbGroups.Name = "lbGroups";
            this.lbGroups.SelectedIndexChanged += new System.EventHandler(this.lbGroups_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Enabled = false;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // grpDetails
            // 
            this.grpDetails.Controls.Add(this.chkEnabled);
            this.grpDetails.Controls.Add(this.lblTitle);
            this.grpDetails.Controls.Add(this.txtTitle);
            this.grpDetails.Controls.Add(this.lblFromAddress);
            this.grpDetails.Controls.Add(this.txtFromAddress);
            this.grpDetails.Controls.Add(this.lblRecipients);
            this.grpDetails.Controls.Add(this.txtRecipients);
            this.grpDetails.Controls.Add(this.lblSubjectPrefix);
            this.grpDetails.Controls.Add(this.txtSubjectPrefix);
            this.grpDetails.Controls.Add(this.lblTriggers);
            this.grpDetails.Controls.Add(this.clbTriggers);
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.TabStop = false;
            // 
            // chkEnabled
            // 
            resources.ApplyResources(this.chkEnabled, "chkEnabled");
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.Details_Changed);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.TextChanged += new System.EventHandler(this.Details_Changed);
            this.txtTitle.Leave += new System.EventHandler(this.txtTitle_Leave);
            // 
            // lblFromAddress
            // 
            resources.ApplyResources(this.lblFromAddress, "lblFromAddress");
            this.lblFromAddress.Name = "lblFromAddress";
            // 
            // txtFromAddress
            // 
            resources.ApplyResources(this.txtFromAddress, "txtFromAddress");
            this.txtFromAddress.Name = "txtFromAddress";
            this.txtFromAddress.TextChanged += new System.EventHandler(this.Details_Changed);
            // 
            // lblRecipients
            // 
            resources.ApplyResources(this.lblRecipients, "lblRecipients");
            this.lblRecipients.Name = "lblRecipients";
            // 
            // txtRecipients
            // 
            resources.ApplyResources(this.txtRecipients, "txtRecipients");
            this.txtRecipients.Name = "txtRecipients";
            this.txtRecipients.TextChanged += new System.EventHandler(this.Details_Changed);
            // 
            // lblSubjectPrefix
            // 
            resources.ApplyResources(this.lblSubjectPrefix, "lblSubjectPrefix");
            this.lblSubjectPrefix.Name = "lblSubjectPrefix";
            // 
            // txtSubjectPrefix
            // 
            resources.ApplyResources(this.txtSubjectPrefix, "txtSubjectPrefix");
            this.txtSubjectPrefix.Name = "txtSubjectPrefix";
            this.txtSubjectPrefix.TextChanged += new System.EventHandler(this.Details_Changed);
            // 
            // lblTriggers
            // 
            resources.ApplyResources(this.lblTriggers, "lblTriggers");
            this.lblTriggers.Name = "lblTriggers";
            // 
            // clbTriggers
            // 
            resources.ApplyResources(this.clbTriggers, "clbTriggers");
            this.clbTriggers.CheckOnClick = true;
            this.clbTriggers.FormattingEnabled = true;
            this.clbTriggers.Name = "clbTriggers";
            this.clbTriggers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbTriggers_ItemCheck);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // txtTestLog
            // 
            resources.ApplyResources(this.txtTestLog, "txtTestLog");
            this.txtTestLog.Name = "txtTestLog";
            this.txtTestLog.ReadOnly = true;
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnStore
            // 
            resources.ApplyResources(this.btnStore, "btnStore");
            this.btnStore.Enabled = false;
            this.btnStore.Name = "btnStore";
            this.btnStore.UseVisualStyleBackColor = true;
            this.btnStore.Click += new System.EventHandler(this.btnStore_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmAlertNotifications
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblGroups);
            this.Controls.Add(this.lbGroups);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.grpDetails);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtTestLog);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnStore);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmAlertNotifications";
            this.Shown += new System.EventHandler(this.FrmAlertNotifications_Shown);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
