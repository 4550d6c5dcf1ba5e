namespace CPFormsControlsLib.Features
{
    partial class FrmFeatureStatus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFeatureStatus));
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblSerialNumberValue = new System.Windows.Forms.Label();
            this.lblLicenseAudit = new System.Windows.Forms.Label();
            this.lblLicenseAuditValue = new System.Windows.Forms.Label();
            this.dgvFeatures = new System.Windows.Forms.DataGridView();
            this.colDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFeature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeatures)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSerialNumber
            // 
            resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
            this.lblSerialNumber.Name = "lblSerialNumber";
            // 
            // lblSerialNumberValue
            // 
            resources.ApplyResources(this.lblSerialNumberValue, "lblSerialNumberValue");
            this.lblSerialNumberValue.Name = "lblSerialNumberValue";
            // 
            // lblLicenseAudit
            // 
            resources.ApplyResources(this.lblLicenseAudit, "lblLicenseAudit");
            this.lblLicenseAudit.Name = "lblLicenseAudit";
            // 
            // lblLicenseAuditValue
            // 
            resources.ApplyResources(this.lblLicenseAuditValue, "lblLicenseAuditValue");
            this.lblLicenseAuditValue.Name = "lblLicenseAuditValue";
            // 
            // dgvFeatures
            // 
            this.dgvFeatures.AllowUserToAddRows = false;
            this.dgvFeatures.AllowUserToDeleteRows = false;
            this.dgvFeatures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFeatures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevice,
            this.colFeature,
            this.colValue});
            resources.ApplyResources(this.dgvFeatures, "dgvFeatures");
            this.dgvFeatures.Name = "dgvFeatures";
            this.dgvFeatures.ReadOnly = true;
            this.dgvFeatures.RowHeadersVisible = false;
            // 
            // colDevice
            // 
            this.colDevice.Name = "colDevice";
            this.colDevice.ReadOnly = true;
            this.colDevice.Width = 120;
            // 
            // colFeature
            // 
            this.colFeature.Name = "colFeature";
            this.colFeature.ReadOnly = true;
            this.colFeature.Width = 220;
            // 
            // colValue
            // 
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.Width = 90;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmFeatureStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSerialNumber);
            this.Controls.Add(this.lblSerialNumberValue);
            this.Controls.Add(this.lblLicenseAudit);
            this.Controls.Add(this.lblLicenseAuditValue);
            this.Controls.Add(this.dgvFeatures);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmFeatureStatus";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmFeatureStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeatures)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label lblSerialNumberValue;
        private System.Windows.Forms.Label lblLicenseAudit;
        private System.Windows.Forms.Label lblLicenseAuditValue;
        private System.Windows.Forms.DataGridView dgvFeatures;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFeature;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnClose;
    }
}
