namespace SollaTra.SiteDashboard
{
    partial class SiteDashboardForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip tsSiteDashboard;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripLabel tslblLastRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsLblLastRefreshLbl;
        private CPFormsControlsLib.General.LvwPreventDeselect lvSiteDashBoard;
        private System.Windows.Forms.ImageList imageListSmall;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Timer timerColResizeDebounce;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripView;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iconViewToolStripMenuItem;
        private System.Windows.Forms.Timer timerLvwSortDebounce;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteDashboardForm));
            this.tsSiteDashboard = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblLastRefreshLbl = new System.Windows.Forms.ToolStripLabel();
            this.tslblLastRefresh = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxView = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.lvSiteDashBoard = new CPFormsControlsLib.General.LvwPreventDeselect();
            this.contextMenuStripView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerColResizeDebounce = new System.Windows.Forms.Timer(this.components);
            this.timerLvwSortDebounce = new System.Windows.Forms.Timer(this.components);
            this.tsSiteDashboard.SuspendLayout();
            this.contextMenuStripView.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsSiteDashboard
            // 
            this.tsSiteDashboard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.tsbRefresh,
            this.toolStripSeparator1,
            this.tsLblLastRefreshLbl,
            this.tslblLastRefresh,
            this.toolStripSeparator3,
            this.toolStripLabel1,
            this.toolStripComboBoxView,
            this.toolStripSeparator4});
            this.tsSiteDashboard.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources(this.tsSiteDashboard, "tsSiteDashboard");
            this.tsSiteDashboard.Name = "tsSiteDashboard";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.BackColor = System.Drawing.SystemColors.Control;
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbRefresh, "tsbRefresh");
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsLblLastRefreshLbl
            // 
            this.tsLblLastRefreshLbl.Margin = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.tsLblLastRefreshLbl.Name = "tsLblLastRefreshLbl";
            resources.ApplyResources(this.tsLblLastRefreshLbl, "tsLblLastRefreshLbl");
            // 
            // tslblLastRefresh
            // 
            this.tslblLastRefresh.Margin = new System.Windows.Forms.Padding(0, 4, 0, 1);
            this.tslblLastRefresh.Name = "tslblLastRefresh";
            resources.ApplyResources(this.tslblLastRefresh, "tslblLastRefresh");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripComboBoxView
            // 
            this.toolStripComboBoxView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxView.Items.AddRange(new object[] {
            resources.GetString("toolStripComboBoxView.Items"),
            resources.GetString("toolStripComboBoxView.Items1")});
            this.toolStripComboBoxView.Margin = new System.Windows.Forms.Padding(10, 0, 1, 0);
            this.toolStripComboBoxView.Name = "toolStripComboBoxView";
            resources.ApplyResources(this.toolStripComboBoxView, "toolStripComboBoxView");
            this.toolStripComboBoxView.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxView_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // imageListSmall
            // 
            this.imageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListSmall, "imageListSmall");
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lvSiteDashBoard
            // 
            this.lvSiteDashBoard.ContextMenuStrip = this.contextMenuStripView;
            resources.ApplyResources(this.lvSiteDashBoard, "lvSiteDashBoard");
            this.lvSiteDashBoard.FullRowSelect = true;
            this.lvSiteDashBoard.HideSelection = false;
            this.lvSiteDashBoard.MultiSelect = false;
            this.lvSiteDashBoard.Name = "lvSiteDashBoard";
            this.lvSiteDashBoard.SmallImageList = this.imageListSmall;
            this.lvSiteDashBoard.UseCompatibleStateImageBehavior = false;
            this.lvSiteDashBoard.View = System.Windows.Forms.View.Details;
            this.lvSiteDashBoard.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvSiteDashBoard_ColumnClick);
            this.lvSiteDashBoard.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSiteDashBoard_ItemSelectionChanged);
            // 
            // contextMenuStripView
            // 
            this.contextMenuStripView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripSeparator5,
            this.viewToolStripMenuItem});
            this.contextMenuStripView.Name = "contextMenuStripView";
            resources.ApplyResources(this.contextMenuStripView, "contextMenuStripView");
            this.contextMenuStripView.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripView_Opening);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            resources.ApplyResources(this.disconnectToolStripMenuItem, "disconnectToolStripMenuItem");
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detailsViewToolStripMenuItem,
            this.iconViewToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // detailsViewToolStripMenuItem
            // 
            this.detailsViewToolStripMenuItem.Checked = true;
            this.detailsViewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.detailsViewToolStripMenuItem.Name = "detailsViewToolStripMenuItem";
            resources.ApplyResources(this.detailsViewToolStripMenuItem, "detailsViewToolStripMenuItem");
            this.detailsViewToolStripMenuItem.Click += new System.EventHandler(this.detailsViewToolStripMenuItem_Click);
            // 
            // iconViewToolStripMenuItem
            // 
            this.iconViewToolStripMenuItem.Name = "iconViewToolStripMenuItem";
            resources.ApplyResources(this.iconViewToolStripMenuItem, "iconViewToolStripMenuItem");
            this.iconViewToolStripMenuItem.Click += new System.EventHandler(this.iconViewToolStripMenuItem_Click);
            // 
            // timerColResizeDebounce
            // 
            this.timerColResizeDebounce.Interval = 500;
            this.timerColResizeDebounce.Tick += new System.EventHandler(this.timerColResizeDebounce_Tick);
            // 
            // timerLvwSortDebounce
            // 
            this.timerLvwSortDebounce.Interval = 500;
            this.timerLvwSortDebounce.Tick += new System.EventHandler(this.timerLvwSortDebounce_Tick);
            // 
            // SiteDashboardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvSiteDashBoard);
            this.Controls.Add(this.tsSiteDashboard);
            this.Name = "SiteDashboardForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SiteDashboardForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SiteDashboardForm_FormClosed);
            this.Load += new System.EventHandler(this.SiteDashboardForm_Load);
            this.tsSiteDashboard.ResumeLayout(false);
            this.tsSiteDashboard.PerformLayout();
            this.contextMenuStripView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
