namespace CPFormsControlsLib.MelderiaDateTime
{
    partial class DateTimeForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTimeForm));
            this.lblSiteTime = new System.Windows.Forms.Label();
            this.lblSiteTimeValue = new System.Windows.Forms.Label();
            this.lblNewTime = new System.Windows.Forms.Label();
            this.dtpNewTime = new System.Windows.Forms.DateTimePicker();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSiteTime
            // 
            resources.ApplyResources(this.lblSiteTime, "lblSiteTime");
            this.lblSiteTime.Name = "lblSiteTime";
            // 
            // lblSiteTimeValue
            // 
            resources.ApplyResources(this.lblSiteTimeValue, "lblSiteTimeValue");
            this.lblSiteTimeValue.Name = "lblSiteTimeValue";
            // 
            // lblNewTime
            // 
            resources.ApplyResources(this.lblNewTime, "lblNewTime");
            this.lblNewTime.Name = "lblNewTime";
            // 
            // dtpNewTime
            // 
            this.dtpNewTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtpNewTime, "dtpNewTime");
            this.dtpNewTime.Name = "dtpNewTime";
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
            // btnSet
            // 
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.Name = "btnSet";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DateTimeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSiteTime);
            this.Controls.Add(this.lblSiteTimeValue);
            this.Controls.Add(this.lblNewTime);
            this.Controls.Add(this.dtpNewTime);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnClose);
            this.Name = "DateTimeForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.DateTimeForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblSiteTime;
        private System.Windows.Forms.Label lblSiteTimeValue;
        private System.Windows.Forms.Label lblNewTime;
        private System.Windows.Forms.DateTimePicker dtpNewTime;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnClose;
    }
}
