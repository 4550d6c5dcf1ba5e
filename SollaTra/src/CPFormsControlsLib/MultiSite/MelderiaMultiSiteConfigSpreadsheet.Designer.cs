namespace CPFormsControlsLib.MultiSite
{
    partial class MelderiaMultiSiteConfigSpreadsheet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelderiaMultiSiteConfigSpreadsheet));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSearch = new System.Windows.Forms.ToolStripLabel();
            this.tbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.lvSites = new System.Windows.Forms.ListView();
            this.colSiteNumber = new System.Windows.Forms.ColumnHeader();
            this.colAlias = new System.Windows.Forms.ColumnHeader();
            this.colIpAddress = new System.Windows.Forms.ColumnHeader();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.lblSiteNumber = new System.Windows.Forms.Label();
            this.nudSiteNumber = new System.Windows.Forms.NumericUpDown();
            this.lblAlias = new System.Windows.Forms.Label();
            this.tbAlias = new System.Windows.Forms.TextBox();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.tbIpAddress = new System.Windows.Forms.TextBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolStrip.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSiteNumber)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnDelete,
            this.toolStripSeparator1,
            this.lblSearch,
            this.tbSearch});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.Name = "lblSearch";
            // 
            // tbSearch
            // 
            resources.ApplyResources(this.tbSearch, "tbSearch");
            // Mono lays a ToolStripTextBox out at its TextBox's preferred width, which is 0 there.
            this.tbSearch.TextBox.MinimumSize = new System.Drawing.Size(this.tbSearch.Width, 0);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // lvSites
            // 
            this.lvSites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSiteNumber,
            this.colAlias,
            this.colIpAddress});
            resources.ApplyResources(this.lvSites, "lvSites");
            this.lvSites.FullRowSelect = true;
            this.lvSites.HideSelection = false;
            this.lvSites.Name = "lvSites";
            this.lvSites.UseCompatibleStateImageBehavior = false;
            this.lvSites.View = System.Windows.Forms.View.Details;
            this.lvSites.SelectedIndexChanged += new System.EventHandler(this.lvSites_SelectedIndexChanged);
            // 
            // colSiteNumber
            // 
            resources.ApplyResources(this.colSiteNumber, "colSiteNumber");
            // 
            // colAlias
            // 
            resources.ApplyResources(this.colAlias, "colAlias");
            // 
            // colIpAddress
            // 
            resources.ApplyResources(this.colIpAddress, "colIpAddress");
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.lblSiteNumber);
            this.pnlEdit.Controls.Add(this.nudSiteNumber);
            this.pnlEdit.Controls.Add(this.lblAlias);
            this.pnlEdit.Controls.Add(this.tbAlias);
            this.pnlEdit.Controls.Add(this.lblIpAddress);
            this.pnlEdit.Controls.Add(this.tbIpAddress);
            this.pnlEdit.Controls.Add(this.btnApply);
            resources.ApplyResources(this.pnlEdit, "pnlEdit");
            this.pnlEdit.Enabled = false;
            this.pnlEdit.Name = "pnlEdit";
            // 
            // lblSiteNumber
            // 
            resources.ApplyResources(this.lblSiteNumber, "lblSiteNumber");
            this.lblSiteNumber.Name = "lblSiteNumber";
            // 
            // nudSiteNumber
            // 
            resources.ApplyResources(this.nudSiteNumber, "nudSiteNumber");
            this.nudSiteNumber.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudSiteNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSiteNumber.Name = "nudSiteNumber";
            this.nudSiteNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblAlias
            // 
            resources.ApplyResources(this.lblAlias, "lblAlias");
            this.lblAlias.Name = "lblAlias";
            // 
            // tbAlias
            // 
            resources.ApplyResources(this.tbAlias, "tbAlias");
            this.tbAlias.Name = "tbAlias";
            // 
            // lblIpAddress
            // 
            resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
            this.lblIpAddress.Name = "lblIpAddress";
            // 
            // tbIpAddress
            // 
            resources.ApplyResources(this.tbIpAddress, "tbIpAddress");
            this.tbIpAddress.Name = "tbIpAddress";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MelderiaMultiSiteConfigSpreadsheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvSites);
            this.Controls.Add(this.pnlEdit);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.toolStrip);
            this.Name = "MelderiaMultiSiteConfigSpreadsheet";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.MelderiaMultiSiteConfigSpreadsheet_Shown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pnlEdit.ResumeLayout(false);
            this.pnlEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSiteNumber)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblSearch;
        private System.Windows.Forms.ToolStripTextBox tbSearch;
        private System.Windows.Forms.ListView lvSites;
        private System.Windows.Forms.ColumnHeader colSiteNumber;
        private System.Windows.Forms.ColumnHeader colAlias;
        private System.Windows.Forms.ColumnHeader colIpAddress;
        private System.Windows.Forms.Panel pnlEdit;
        private System.Windows.Forms.Label lblSiteNumber;
        private System.Windows.Forms.NumericUpDown nudSiteNumber;
        private System.Windows.Forms.Label lblAlias;
        private System.Windows.Forms.TextBox tbAlias;
        private System.Windows.Forms.Label lblIpAddress;
        private System.Windows.Forms.TextBox tbIpAddress;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
