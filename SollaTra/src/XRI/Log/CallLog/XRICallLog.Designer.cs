namespace SollaTra.XRI.Log.CallLog
{
    partial class XRICallLog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XRICallLog));
            this.lblStatus = new System.Windows.Forms.Label();
            this.lvCallLog = new System.Windows.Forms.ListView();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chCaller = new System.Windows.Forms.ColumnHeader();
            this.chCallee = new System.Windows.Forms.ColumnHeader();
            this.chDuration = new System.Windows.Forms.ColumnHeader();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // lvCallLog
            // 
            this.lvCallLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTime,
            this.chCaller,
            this.chCallee,
            this.chDuration});
            resources.ApplyResources(this.lvCallLog, "lvCallLog");
            this.lvCallLog.FullRowSelect = true;
            this.lvCallLog.Name = "lvCallLog";
            this.lvCallLog.UseCompatibleStateImageBehavior = false;
            this.lvCallLog.View = System.Windows.Forms.View.Details;
            // 
            // chTime
            // 
            resources.ApplyResources(this.chTime, "chTime");
            // 
            // chCaller
            // 
            resources.ApplyResources(this.chCaller, "chCaller");
            // 
            // chCallee
            // 
            resources.ApplyResources(this.chCallee, "chCallee");
            // 
            // chDuration
            // 
            resources.ApplyResources(this.chDuration, "chDuration");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // XRICallLog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvCallLog);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pnlButtons);
            this.Name = "XRICallLog";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.XRICallLog_Shown);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ListView lvCallLog;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chCaller;
        private System.Windows.Forms.ColumnHeader chCallee;
        private System.Windows.Forms.ColumnHeader chDuration;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
    }
}
