namespace CPFormsControlsLib.SiteStatus
{
    partial class FrmFindUser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFindUser));
            this.lblUserId = new System.Windows.Forms.Label();
            this.nudUserId = new System.Windows.Forms.NumericUpDown();
            this.btnFind = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudUserId)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUserId
            // 
            resources.ApplyResources(this.lblUserId, "lblUserId");
            this.lblUserId.Name = "lblUserId";
            // 
            // nudUserId
            // 
            resources.ApplyResources(this.nudUserId, "nudUserId");
            this.nudUserId.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.nudUserId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudUserId.Name = "nudUserId";
            this.nudUserId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lblResult
            // 
            resources.ApplyResources(this.lblResult, "lblResult");
            this.lblResult.Name = "lblResult";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmFindUser
            // 
            this.AcceptButton = this.btnFind;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUserId);
            this.Controls.Add(this.nudUserId);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmFindUser";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.nudUserId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.NumericUpDown nudUserId;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Button btnClose;
    }
}
