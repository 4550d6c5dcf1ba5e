namespace CPFormsControlsLib.Configuration
{
    partial class MelderiaConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelderiaConfigForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.lblSiteId = new System.Windows.Forms.Label();
            this.nudSiteId = new System.Windows.Forms.NumericUpDown();
            this.lblNetworkId = new System.Windows.Forms.Label();
            this.nudNetworkId = new System.Windows.Forms.NumericUpDown();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.dgvAdvanced = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblSaveSuccess = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSiteId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetworkId)).BeginInit();
            this.tabAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvanced)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabAdvanced);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lblSiteId);
            this.tabGeneral.Controls.Add(this.nudSiteId);
            this.tabGeneral.Controls.Add(this.lblNetworkId);
            this.tabGeneral.Controls.Add(this.nudNetworkId);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // lblSiteId
            // 
            resources.ApplyResources(this.lblSiteId, "lblSiteId");
            this.lblSiteId.Name = "lblSiteId";
            // 
            // nudSiteId
            // 
            resources.ApplyResources(this.nudSiteId, "nudSiteId");
            this.nudSiteId.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudSiteId.Name = "nudSiteId";
            // 
            // lblNetworkId
            // 
            resources.ApplyResources(this.lblNetworkId, "lblNetworkId");
            this.lblNetworkId.Name = "lblNetworkId";
            // 
            // nudNetworkId
            // 
            resources.ApplyResources(this.nudNetworkId, "nudNetworkId");
            this.nudNetworkId.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudNetworkId.Name = "nudNetworkId";
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Controls.Add(this.dgvAdvanced);
            resources.ApplyResources(this.tabAdvanced, "tabAdvanced");
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.UseVisualStyleBackColor = true;
            // 
            // dgvAdvanced
            // 
            this.dgvAdvanced.AllowUserToAddRows = false;
            this.dgvAdvanced.AllowUserToDeleteRows = false;
            this.dgvAdvanced.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAdvanced.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colValue});
            resources.ApplyResources(this.dgvAdvanced, "dgvAdvanced");
            this.dgvAdvanced.Name = "dgvAdvanced";
            this.dgvAdvanced.RowHeadersVisible = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.Name = "colValue";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblSaveSuccess
            // 
            resources.ApplyResources(this.lblSaveSuccess, "lblSaveSuccess");
            this.lblSaveSuccess.Name = "lblSaveSuccess";
            // 
            // MelderiaConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSaveSuccess);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabControl1);
            this.Name = "MelderiaConfigForm";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.MelderiaConfigForm_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSiteId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetworkId)).EndInit();
            this.tabAdvanced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvanced)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.Label lblSiteId;
        private System.Windows.Forms.NumericUpDown nudSiteId;
        private System.Windows.Forms.Label lblNetworkId;
        private System.Windows.Forms.NumericUpDown nudNetworkId;
        private System.Windows.Forms.TabPage tabAdvanced;
        private System.Windows.Forms.DataGridView dgvAdvanced;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblSaveSuccess;
    }
}
