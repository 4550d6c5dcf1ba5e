namespace SollaTra
{
    namespace XRI
    {
        namespace Backup
        {
            partial class XriBackup
            {
                /// <summary>
                /// Required designer variable.
                /// </summary>
                private System.ComponentModel.IContainer components = null;

                System.Windows.Forms.TabControl tabControl1;
                System.Windows.Forms.TabPage tabPage1;
                System.Windows.Forms.TabPage tabPage2;
                protected System.Windows.Forms.GroupBox groupBox1;
                protected System.Windows.Forms.Label lblBackupSuccess;
                protected System.Windows.Forms.Button btnStartBackup;
                protected System.Windows.Forms.TextBox tbBackupFilename;
                protected System.Windows.Forms.Button btnBackupLocation;
                protected System.Windows.Forms.Label label1;
                protected System.Windows.Forms.GroupBox groupBox2;
                protected System.Windows.Forms.Label lblRestoreSuccess;
                protected System.Windows.Forms.TextBox tbRestoreFilename;
                protected System.Windows.Forms.Button btnRestoreLocation;
                protected System.Windows.Forms.Label label3;
                protected System.Windows.Forms.Button btnStartRestore;
                protected System.Windows.Forms.Button btnCancel;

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
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SollaTra.XRI.Backup.XriBackup));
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
                    this.btnCancel = new System.Windows.Forms.Button();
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
                    this.groupBox2.Controls.Add(this.btnCancel);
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
                    // btnCancel
                    // 
                    resources.ApplyResources(this.btnCancel, "btnCancel");
                    this.btnCancel.Name = "btnCancel";
                    this.btnCancel.UseVisualStyleBackColor = true;
                    this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
                    // 
                    // XriBackup
                    // 
                    resources.ApplyResources(this, "$this");
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.Controls.Add(this.tabControl1);
                    this.Name = "XriBackup";
                    this.ShowIcon = false;
                    this.Shown += new System.EventHandler(this.XriBackup_Shown);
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
            }
        }
    }
}
