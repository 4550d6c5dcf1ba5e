namespace CPFormsControlsLib.AlertsAlarms
{
    partial class FrmAlertAlarmManagement
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblControllerFaults;
        private System.Windows.Forms.ListView lvwControllerFaults;
        private System.Windows.Forms.ColumnHeader colFaultCode;
        private System.Windows.Forms.ColumnHeader colFaultDescription;
        private System.Windows.Forms.Label lblRepeaterAlarms;
        private System.Windows.Forms.ListView lvwRepeaterAlarms;
        private System.Windows.Forms.ColumnHeader colRepeaterId;
        private System.Windows.Forms.ColumnHeader colAlarmCode;
        private System.Windows.Forms.ColumnHeader colAlarmDescription;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClear;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPFormsControlsLib.AlertsAlarms.FrmAlertAlarmManagement));
            this.lblControllerFaults = new System.Windows.Forms.Label();
            this.lvwControllerFaults = new System.Windows.Forms.ListView();
            this.colFaultCode = new System.Windows.Forms.ColumnHeader();
            this.colFaultDescription = new System.Windows.Forms.ColumnHeader();
            this.lblRepeaterAlarms = new System.Windows.Forms.Label();
            this.lvwRepeaterAlarms = new System.Windows.Forms.ListView();
            this.colRepeaterId = new System.Windows.Forms.ColumnHeader();
            this.colAlarmCode = new System.Windows.Forms.ColumnHeader();
            this.colAlarmDescription = new System.Windows.Forms.ColumnHeader();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblControllerFaults
            // 
            resources.ApplyResources(this.lblControllerFaults, "lblControllerFaults");
            this.lblControllerFaults.Name = "lblControllerFaults";
            // 
            // lvwControllerFaults
            // 
            this.lvwControllerFaults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFaultCode,
            this.colFaultDescription});
            this.lvwControllerFaults.FullRowSelect = true;
            this.lvwControllerFaults.HideSelection = false;
            resources.ApplyResources(this.lvwControllerFaults, "lvwControllerFaults");
            this.lvwControllerFaults.Name = "lvwControllerFaults";
            this.lvwControllerFaults.UseCompatibleStateImageBehavior = false;
            this.lvwControllerFaults.View = System.Windows.Forms.View.Details;
            this.lvwControllerFaults.SelectedIndexChanged += new System.EventHandler(this.lvwControllerFaults_SelectedIndexChanged);
            // 
            // colFaultCode
            // 
            resources.ApplyResources(this.colFaultCode, "colFaultCode");
            // 
            // colFaultDescription
            // 
            resources.ApplyResources(this.colFaultDescription, "colFaultDescription");
            // 
            // lblRepeaterAlarms
            // 
            resources.ApplyResources(this.lblRepeaterAlarms, "lblRepeaterAlarms");
            this.lblRepeaterAlarms.Name = "lblRepeaterAlarms";
            // 
            // lvwRepeaterAlarms
            // 
            this.lvwRepeaterAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRepeaterId,
            this.colAlarmCode,
            this.colAlarmDescription});
            this.lvwRepeaterAlarms.FullRowSelect = true;
            this.lvwRepeaterAlarms.HideSelection = false;
            resources.ApplyResources(this.lvwRepeaterAlarms, "lvwRepeaterAlarms");
            this.lvwRepeaterAlarms.Name = "lvwRepeaterAlarms";
            this.lvwRepeaterAlarms.UseCompatibleStateImageBehavior = false;
            this.lvwRepeaterAlarms.View = System.Windows.Forms.View.Details;
            // 
            // colRepeaterId
            // 
            resources.ApplyResources(this.colRepeaterId, "colRepeaterId");
            // 
            // colAlarmCode
            // 
            resources.ApplyResources(this.colAlarmCode, "colAlarmCode");
            // 
            // colAlarmDescription
            // 
            resources.ApplyResources(this.colAlarmDescription, "colAlarmDescription");
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Enabled = false;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmAlertAlarmManagement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblControllerFaults);
            this.Controls.Add(this.lvwControllerFaults);
            this.Controls.Add(this.lblRepeaterAlarms);
            this.Controls.Add(this.lvwRepeaterAlarms);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmAlertAlarmManagement";
            this.Shown += new System.EventHandler(this.FrmAlertAlarmManagement_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAlertAlarmManagement_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
