namespace CPFormsControlsLib.Backup
{
    partial class MelderiaBackup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelderiaBackup));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblBackupSuccess = new System.Windows.Forms.Label();
            this.btnStartBackup = new System.Windows.Forms.Button();
            this.tbBackupFilename = new System.Windows.Forms.TextBox();
            this.btnBackupLocation = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblRestoreSuccess = new System.Windows.Forms.Label();
            this.tbRestoreFilename = new System.Windows.Forms.TextBox();
            this.btnRestoreLocation = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnStartRestore = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblBackupSuccess);
            this.groupBox1.Controls.Add(this.btnStartBackup);
            this.groupBox1.Controls.Add(this.tbBackupFilename);
            this.groupBox1.Controls.Add(this.btnBackupLocation);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblBackupSuccess
            // 
            resources.ApplyResources(this.lblBackupSuccess, "lblBackupSuccess");
            this.lblBackupSuccess.Name = "lblBackupSuccess";
            // 
            // btnStartBackup
            // 
            resources.ApplyResources(this.btnStartBackup, "btnStartBackup");
            this.btnStartBackup.Name = "btnStartBackup";
            this.btnStartBackup.UseVisualStyleBackColor = true;
            this.btnStartBackup.Click += new System.EventHandler(this.btnStartBackup_Click);
            // 
            // tbBackupFilename
            // 
            resources.ApplyResources(this.tbBackupFilename, "tbBackupFilename");
            this.tbBackupFilename.Name = "tbBackupFilename";
            // 
            // btnBackupLocation
            // 
            resources.ApplyResources(this.btnBackupLocation, "btnBackupLocation");
            this.btnBackupLocation.Name = "btnBackupLocation";
            this.btnBackupLocation.UseVisualStyleBackColor = true;
            this.btnBackupLocation.Click += new System.EventHandler(this.btnBackupLocation_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblRestoreSuccess);
            this.groupBox2.Controls.Add(this.tbRestoreFilename);
            this.groupBox2.Controls.Add(this.btnRestoreLocation);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.btnStartRestore);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblRestoreSuccess
            // 
            resources.ApplyResources(this.lblRestoreSuccess, "lblRestoreSuccess");
            this.lblRestoreSuccess.Name = "lblRestoreSuccess";
            // 
            // tbRestoreFilename
            // 
            resources.ApplyResources(this.tbRestoreFilename, "tbRestoreFilename");
            this.tbRestoreFilename.Name = "tbRestoreFilename";
            // 
            // btnRestoreLocation
            // 
            resources.ApplyResources(this.btnRestoreLocation, "btnRestoreLocation");
            this.btnRestoreLocation.Name = "btnRestoreLocation";
            this.btnRestoreLocation.UseVisualStyleBackColor = true;
            this.btnRestoreLocation.Click += new System.EventHandler(this.btnRestoreLocation_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnStartRestore
            // 
            resources.ApplyResources(this.btnStartRestore, "btnStartRestore");
            this.btnStartRestore.Name = "btnStartRestore";
            this.btnStartRestore.UseVisualStyleBackColor = true;
            this.btnStartRestore.Click += new System.EventHandler(this.btnStartRestore_Click);
            // 
            // MelderiaBackup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "MelderiaBackup";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.MelderiaBackup_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblBackupSuccess;
        private System.Windows.Forms.Button btnStartBackup;
        private System.Windows.Forms.TextBox tbBackupFilename;
        private System.Windows.Forms.Button btnBackupLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblRestoreSuccess;
        private System.Windows.Forms.TextBox tbRestoreFilename;
        private System.Windows.Forms.Button btnRestoreLocation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnStartRestore;
    }
}
