namespace CPFormsControlsLib.UserHealthTool
{
    partial class UserHealthTool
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserHealthTool));
            this.lblUserId = new System.Windows.Forms.Label();
            this.nudUserId = new System.Windows.Forms.NumericUpDown();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lvResults = new System.Windows.Forms.ListView();
            this.colCheck = new System.Windows.Forms.ColumnHeader();
            this.colResult = new System.Windows.Forms.ColumnHeader();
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
            // btnCheck
            // 
            resources.ApplyResources(this.btnCheck, "btnCheck");
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lvResults
            // 
            this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCheck,
            this.colResult});
            resources.ApplyResources(this.lvResults, "lvResults");
            this.lvResults.FullRowSelect = true;
            this.lvResults.Name = "lvResults";
            this.lvResults.UseCompatibleStateImageBehavior = false;
            this.lvResults.View = System.Windows.Forms.View.Details;
            // 
            // colCheck
            // 
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // colResult
            // 
            resources.ApplyResources(this.colResult, "colResult");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // UserHealthTool
            // 
            this.AcceptButton = this.btnCheck;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUserId);
            this.Controls.Add(this.nudUserId);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.lvResults);
            this.Controls.Add(this.btnClose);
            this.Name = "UserHealthTool";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.nudUserId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.NumericUpDown nudUserId;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.ListView lvResults;
        private System.Windows.Forms.ColumnHeader colCheck;
        private System.Windows.Forms.ColumnHeader colResult;
        private System.Windows.Forms.Button btnClose;
    }
}
