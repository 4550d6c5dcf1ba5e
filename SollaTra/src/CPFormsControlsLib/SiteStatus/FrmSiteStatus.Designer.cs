namespace CPFormsControlsLib.SiteStatus
{
    partial class FrmSiteStatus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSiteStatus));
            this.dgvSiteStatus = new System.Windows.Forms.DataGridView();
            this.colSiteId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIpAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSiteStatus)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvSiteStatus
            // 
            this.dgvSiteStatus.AllowUserToAddRows = false;
            this.dgvSiteStatus.AllowUserToDeleteRows = false;
            this.dgvSiteStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSiteStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSiteId,
            this.colIpAddress,
            this.colStatus});
            resources.ApplyResources(this.dgvSiteStatus, "dgvSiteStatus");
            this.dgvSiteStatus.Name = "dgvSiteStatus";
            this.dgvSiteStatus.ReadOnly = true;
            this.dgvSiteStatus.RowHeadersVisible = false;
            // 
            // colSiteId
            // 
            this.colSiteId.Name = "colSiteId";
            this.colSiteId.ReadOnly = true;
            this.colSiteId.Width = 100;
            // 
            // colIpAddress
            // 
            this.colIpAddress.Name = "colIpAddress";
            this.colIpAddress.ReadOnly = true;
            this.colIpAddress.Width = 160;
            // 
            // colStatus
            // 
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 150;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.lblStatus);
            this.pnlButtons.Controls.Add(this.btnRefresh);
            this.pnlButtons.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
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
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmSiteStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvSiteStatus);
            this.Controls.Add(this.pnlButtons);
            this.Name = "FrmSiteStatus";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmSiteStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSiteStatus)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvSiteStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSiteId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIpAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClose;
    }
}
