namespace SollaTra.Fgps.TrackingWindow
{
    partial class MelderiaFgpsRchTrackingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblFrames;
        private VerticalLabel lblWindows;
        private System.Windows.Forms.Timer timerPrototypeData;
        private System.Windows.Forms.DataGridView dgvFgpsRCStatus;
        private System.Windows.Forms.Panel panelSearchParametersTitle;
        private System.Windows.Forms.Panel panelSearchParameters;
        private System.Windows.Forms.Panel panelToggleSearchParams;
        private System.Windows.Forms.Panel panelDisplay;
        private System.Windows.Forms.Label lblSearchParameters;
        private System.Windows.Forms.Panel panelDisplayTitle;
        private System.Windows.Forms.Label lblDisplay;
        private System.Windows.Forms.Panel panelToggleDisplay;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.Label lblLastUpdatedLbl;
        private System.Windows.Forms.Label lblLastUpdateDtValue;
        private System.Windows.Forms.Label lblLastUpdatedFrame;
        private System.Windows.Forms.Label lblLastUpdatedFrameNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Windows;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow7;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow8;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow9;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow10;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow11;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow12;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow13;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow14;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow15;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWindow16;
        private System.Windows.Forms.Panel panelFrames;
        private System.Windows.Forms.Panel panelWindows;
        private System.Windows.Forms.Panel panelDataGridView;
        private System.Windows.Forms.GroupBox grpReportChannel;
        private System.Windows.Forms.ComboBox cmbFgpsReportChannel;
        private System.Windows.Forms.GroupBox grpFilterBySuid;
        private System.Windows.Forms.Button btnApplySuidFilter;
        private System.Windows.Forms.Button btnClearSuidFilter;
        private System.Windows.Forms.TextBox txtSuid;
        private System.Windows.Forms.GroupBox grpFilterByWindowSuccessRate;
        private System.Windows.Forms.Button btnApplySuccessFilter;
        private System.Windows.Forms.Button btnClearSuccessFilter;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudMaxSuccessRate;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblMinPercent;
        private System.Windows.Forms.NumericUpDown nudMinSuccessRate;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTipCell;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.ComponentModel.BackgroundWorker bwStart;
        private System.ComponentModel.BackgroundWorker bwApplySuidFilter;
        private System.Windows.Forms.ToolTip toolTipRc;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelderiaFgpsRchTrackingForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblFrames = new System.Windows.Forms.Label();
            this.timerPrototypeData = new System.Windows.Forms.Timer(this.components);
            this.dgvFgpsRCStatus = new System.Windows.Forms.DataGridView();
            this.Windows = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWindow16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelSearchParametersTitle = new System.Windows.Forms.Panel();
            this.lblSearchParameters = new System.Windows.Forms.Label();
            this.panelToggleSearchParams = new System.Windows.Forms.Panel();
            this.panelSearchParameters = new System.Windows.Forms.Panel();
            this.grpReportChannel = new System.Windows.Forms.GroupBox();
            this.cmbFgpsReportChannel = new System.Windows.Forms.ComboBox();
            this.grpFilterBySuid = new System.Windows.Forms.GroupBox();
            this.btnApplySuidFilter = new System.Windows.Forms.Button();
            this.btnClearSuidFilter = new System.Windows.Forms.Button();
            this.txtSuid = new System.Windows.Forms.TextBox();
            this.grpFilterByWindowSuccessRate = new System.Windows.Forms.GroupBox();
            this.btnApplySuccessFilter = new System.Windows.Forms.Button();
            this.btnClearSuccessFilter = new System.Windows.Forms.Button();
            this.lblMax = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudMaxSuccessRate = new System.Windows.Forms.NumericUpDown();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMinPercent = new System.Windows.Forms.Label();
            this.nudMinSuccessRate = new System.Windows.Forms.NumericUpDown();
            this.panelDisplay = new System.Windows.Forms.Panel();
            this.panelDataGridView = new System.Windows.Forms.Panel();
            this.panelWindows = new System.Windows.Forms.Panel();
            this.lblWindows = new SollaTra.Fgps.TrackingWindow.VerticalLabel();
            this.panelFrames = new System.Windows.Forms.Panel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.panelDisplayTitle = new System.Windows.Forms.Panel();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.lblLastUpdatedLbl = new System.Windows.Forms.Label();
            this.lblLastUpdateDtValue = new System.Windows.Forms.Label();
            this.lblLastUpdatedFrame = new System.Windows.Forms.Label();
            this.lblLastUpdatedFrameNumber = new System.Windows.Forms.Label();
            this.panelToggleDisplay = new System.Windows.Forms.Panel();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTipCell = new System.Windows.Forms.ToolTip(this.components);
            this.bwStart = new System.ComponentModel.BackgroundWorker();
            this.bwApplySuidFilter = new System.ComponentModel.BackgroundWorker();
            this.toolTipRc = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFgpsRCStatus)).BeginInit();
            this.panelSearchParametersTitle.SuspendLayout();
            this.panelSearchParameters.SuspendLayout();
            this.grpReportChannel.SuspendLayout();
            this.grpFilterBySuid.SuspendLayout();
            this.grpFilterByWindowSuccessRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSuccessRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinSuccessRate)).BeginInit();
            this.panelDisplay.SuspendLayout();
            this.panelDataGridView.SuspendLayout();
            this.panelWindows.SuspendLayout();
            this.panelFrames.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelDisplayTitle.SuspendLayout();
            this.panelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFrames
            // 
            resources.ApplyResources(this.lblFrames, "lblFrames");
            this.lblFrames.Name = "lblFrames";
            // 
            // timerPrototypeData
            // 
            this.timerPrototypeData.Interval = 30000;
            // 
            // dgvFgpsRCStatus
            // 
            this.dgvFgpsRCStatus.AllowUserToAddRows = false;
            this.dgvFgpsRCStatus.AllowUserToDeleteRows = false;
            this.dgvFgpsRCStatus.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFgpsRCStatus.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFgpsRCStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFgpsRCStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Windows,
            this.ColWindow1,
            this.ColWindow2,
            this.ColWindow3,
            this.ColWindow4,
            this.ColWindow5,
            this.ColWindow6,
            this.ColWindow7,
            this.ColWindow8,
            this.ColWindow9,
            this.ColWindow10,
            this.ColWindow11,
            this.ColWindow12,
            this.ColWindow13,
            this.ColWindow14,
            this.ColWindow15,
            this.ColWindow16});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFgpsRCStatus.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgvFgpsRCStatus, "dgvFgpsRCStatus");
            this.dgvFgpsRCStatus.EnableHeadersVisualStyles = false;
            this.dgvFgpsRCStatus.Name = "dgvFgpsRCStatus";
            this.dgvFgpsRCStatus.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFgpsRCStatus.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFgpsRCStatus.RowTemplate.Height = 30;
            this.dgvFgpsRCStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFgpsRCStatus.ShowCellToolTips = false;
            this.dgvFgpsRCStatus.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFgpsRCStatus_CellMouseEnter);
            this.dgvFgpsRCStatus.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFgpsRCStatus_CellMouseLeave);
            // 
            // Windows
            // 
            this.Windows.DataPropertyName = "WindowIndex";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Windows.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Windows, "Windows");
            this.Windows.Name = "Windows";
            this.Windows.ReadOnly = true;
            this.Windows.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow1
            // 
            this.ColWindow1.DataPropertyName = "DisplayColumn1";
            resources.ApplyResources(this.ColWindow1, "ColWindow1");
            this.ColWindow1.Name = "ColWindow1";
            this.ColWindow1.ReadOnly = true;
            this.ColWindow1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow2
            // 
            this.ColWindow2.DataPropertyName = "DisplayColumn2";
            resources.ApplyResources(this.ColWindow2, "ColWindow2");
            this.ColWindow2.Name = "ColWindow2";
            this.ColWindow2.ReadOnly = true;
            this.ColWindow2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow3
            // 
            this.ColWindow3.DataPropertyName = "DisplayColumn3";
            resources.ApplyResources(this.ColWindow3, "ColWindow3");
            this.ColWindow3.Name = "ColWindow3";
            this.ColWindow3.ReadOnly = true;
            this.ColWindow3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow4
            // 
            this.ColWindow4.DataPropertyName = "DisplayColumn4";
            resources.ApplyResources(this.ColWindow4, "ColWindow4");
            this.ColWindow4.Name = "ColWindow4";
            this.ColWindow4.ReadOnly = true;
            this.ColWindow4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow5
            // 
            this.ColWindow5.DataPropertyName = "DisplayColumn5";
            resources.ApplyResources(this.ColWindow5, "ColWindow5");
            this.ColWindow5.Name = "ColWindow5";
            this.ColWindow5.ReadOnly = true;
            this.ColWindow5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow6
            // 
            this.ColWindow6.DataPropertyName = "DisplayColumn6";
            resources.ApplyResources(this.ColWindow6, "ColWindow6");
            this.ColWindow6.Name = "ColWindow6";
            this.ColWindow6.ReadOnly = true;
            this.ColWindow6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow7
            // 
            this.ColWindow7.DataPropertyName = "DisplayColumn7";
            resources.ApplyResources(this.ColWindow7, "ColWindow7");
            this.ColWindow7.Name = "ColWindow7";
            this.ColWindow7.ReadOnly = true;
            this.ColWindow7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow8
            // 
            this.ColWindow8.DataPropertyName = "DisplayColumn8";
            resources.ApplyResources(this.ColWindow8, "ColWindow8");
            this.ColWindow8.Name = "ColWindow8";
            this.ColWindow8.ReadOnly = true;
            this.ColWindow8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow9
            // 
            this.ColWindow9.DataPropertyName = "DisplayColumn9";
            resources.ApplyResources(this.ColWindow9, "ColWindow9");
            this.ColWindow9.Name = "ColWindow9";
            this.ColWindow9.ReadOnly = true;
            this.ColWindow9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow10
            // 
            this.ColWindow10.DataPropertyName = "DisplayColumn10";
            resources.ApplyResources(this.ColWindow10, "ColWindow10");
            this.ColWindow10.Name = "ColWindow10";
            this.ColWindow10.ReadOnly = true;
            this.ColWindow10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow11
            // 
            this.ColWindow11.DataPropertyName = "DisplayColumn11";
            resources.ApplyResources(this.ColWindow11, "ColWindow11");
            this.ColWindow11.Name = "ColWindow11";
            this.ColWindow11.ReadOnly = true;
            this.ColWindow11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow12
            // 
            this.ColWindow12.DataPropertyName = "DisplayColumn12";
            resources.ApplyResources(this.ColWindow12, "ColWindow12");
            this.ColWindow12.Name = "ColWindow12";
            this.ColWindow12.ReadOnly = true;
            this.ColWindow12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow13
            // 
            this.ColWindow13.DataPropertyName = "DisplayColumn13";
            resources.ApplyResources(this.ColWindow13, "ColWindow13");
            this.ColWindow13.Name = "ColWindow13";
            this.ColWindow13.ReadOnly = true;
            this.ColWindow13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow14
            // 
            this.ColWindow14.DataPropertyName = "DisplayColumn14";
            resources.ApplyResources(this.ColWindow14, "ColWindow14");
            this.ColWindow14.Name = "ColWindow14";
            this.ColWindow14.ReadOnly = true;
            this.ColWindow14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow15
            // 
            this.ColWindow15.DataPropertyName = "DisplayColumn15";
            resources.ApplyResources(this.ColWindow15, "ColWindow15");
            this.ColWindow15.Name = "ColWindow15";
            this.ColWindow15.ReadOnly = true;
            this.ColWindow15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColWindow16
            // 
            this.ColWindow16.DataPropertyName = "DisplayColumn16";
            resources.ApplyResources(this.ColWindow16, "ColWindow16");
            this.ColWindow16.Name = "ColWindow16";
            this.ColWindow16.ReadOnly = true;
            this.ColWindow16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panelSearchParametersTitle
            // 
            this.panelSearchParametersTitle.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panelSearchParametersTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSearchParametersTitle.Controls.Add(this.lblSearchParameters);
            this.panelSearchParametersTitle.Controls.Add(this.panelToggleSearchParams);
            resources.ApplyResources(this.panelSearchParametersTitle, "panelSearchParametersTitle");
            this.panelSearchParametersTitle.Name = "panelSearchParametersTitle";
            this.panelSearchParametersTitle.DoubleClick += new System.EventHandler(this.panelSearchParametersTitle_DoubleClick);
            // 
            // lblSearchParameters
            // 
            resources.ApplyResources(this.lblSearchParameters, "lblSearchParameters");
            this.lblSearchParameters.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lblSearchParameters.Name = "lblSearchParameters";
            this.lblSearchParameters.DoubleClick += new System.EventHandler(this.panelSearchParametersTitle_DoubleClick);
            // 
            // panelToggleSearchParams
            // 
            this.panelToggleSearchParams.BackgroundImage = global::SollaTra.Properties.Resources.Collapse;
            resources.ApplyResources(this.panelToggleSearchParams, "panelToggleSearchParams");
            this.panelToggleSearchParams.Name = "panelToggleSearchParams";
            this.panelToggleSearchParams.Click += new System.EventHandler(this.panelToggleSearchParams_Click);
            // 
            // panelSearchParameters
            // 
            this.panelSearchParameters.Controls.Add(this.grpReportChannel);
            this.panelSearchParameters.Controls.Add(this.grpFilterBySuid);
            this.panelSearchParameters.Controls.Add(this.grpFilterByWindowSuccessRate);
            resources.ApplyResources(this.panelSearchParameters, "panelSearchParameters");
            this.panelSearchParameters.Name = "panelSearchParameters";
            // 
            // grpReportChannel
            // 
            this.grpReportChannel.Controls.Add(this.cmbFgpsReportChannel);
            resources.ApplyResources(this.grpReportChannel, "grpReportChannel");
            this.grpReportChannel.Name = "grpReportChannel";
            this.grpReportChannel.TabStop = false;
            // 
            // cmbFgpsReportChannel
            // 
            resources.ApplyResources(this.cmbFgpsReportChannel, "cmbFgpsReportChannel");
            this.cmbFgpsReportChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFgpsReportChannel.FormattingEnabled = true;
            this.cmbFgpsReportChannel.Name = "cmbFgpsReportChannel";
            this.cmbFgpsReportChannel.SelectedIndexChanged += new System.EventHandler(this.cmbFgpsReportChannel_SelectedIndexChanged);
            // 
            // grpFilterBySuid
            // 
            this.grpFilterBySuid.Controls.Add(this.btnApplySuidFilter);
            this.grpFilterBySuid.Controls.Add(this.btnClearSuidFilter);
            this.grpFilterBySuid.Controls.Add(this.txtSuid);
            resources.ApplyResources(this.grpFilterBySuid, "grpFilterBySuid");
            this.grpFilterBySuid.Name = "grpFilterBySuid";
            this.grpFilterBySuid.TabStop = false;
            // 
            // btnApplySuidFilter
            // 
            resources.ApplyResources(this.btnApplySuidFilter, "btnApplySuidFilter");
            this.btnApplySuidFilter.Name = "btnApplySuidFilter";
            this.btnApplySuidFilter.UseVisualStyleBackColor = true;
            this.btnApplySuidFilter.Click += new System.EventHandler(this.btnApplySuidFilter_Click);
            // 
            // btnClearSuidFilter
            // 
            resources.ApplyResources(this.btnClearSuidFilter, "btnClearSuidFilter");
            this.btnClearSuidFilter.Name = "btnClearSuidFilter";
            this.btnClearSuidFilter.UseVisualStyleBackColor = true;
            this.btnClearSuidFilter.Click += new System.EventHandler(this.btnClearSuidFilter_Click);
            // 
            // txtSuid
            // 
            resources.ApplyResources(this.txtSuid, "txtSuid");
            this.txtSuid.Name = "txtSuid";
            this.txtSuid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSuid_KeyUp);
            // 
            // grpFilterByWindowSuccessRate
            // 
            this.grpFilterByWindowSuccessRate.Controls.Add(this.btnApplySuccessFilter);
            this.grpFilterByWindowSuccessRate.Controls.Add(this.btnClearSuccessFilter);
            this.grpFilterByWindowSuccessRate.Controls.Add(this.lblMax);
            this.grpFilterByWindowSuccessRate.Controls.Add(this.label2);
            this.grpFilterByWindowSuccessRate.Controls.Add(this.nudMaxSuccessRate);
            this.grpFilterByWindowSuccessRate.Controls.Add(this.lblMin);
            this.grpFilterByWindowSuccessRate.Controls.Add(this.lblMinPercent);
            this.grpFilterByWindowSuccessRate.Controls.Add(this.nudMinSuccessRate);
            resources.ApplyResources(this.grpFilterByWindowSuccessRate, "grpFilterByWindowSuccessRate");
            this.grpFilterByWindowSuccessRate.Name = "grpFilterByWindowSuccessRate";
            this.grpFilterByWindowSuccessRate.TabStop = false;
            // 
            // btnApplySuccessFilter
            // 
            resources.ApplyResources(this.btnApplySuccessFilter, "btnApplySuccessFilter");
            this.btnApplySuccessFilter.Name = "btnApplySuccessFilter";
            this.btnApplySuccessFilter.UseVisualStyleBackColor = true;
            this.btnApplySuccessFilter.Click += new System.EventHandler(this.btnApplySuccessFilter_Click);
            // 
            // btnClearSuccessFilter
            // 
            resources.ApplyResources(this.btnClearSuccessFilter, "btnClearSuccessFilter");
            this.btnClearSuccessFilter.Name = "btnClearSuccessFilter";
            this.btnClearSuccessFilter.UseVisualStyleBackColor = true;
            this.btnClearSuccessFilter.Click += new System.EventHandler(this.btnClearSuccessFilter_Click);
            // 
            // lblMax
            // 
            resources.ApplyResources(this.lblMax, "lblMax");
            this.lblMax.Name = "lblMax";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // nudMaxSuccessRate
            // 
            resources.ApplyResources(this.nudMaxSuccessRate, "nudMaxSuccessRate");
            this.nudMaxSuccessRate.Name = "nudMaxSuccessRate";
            this.nudMaxSuccessRate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.successRate_KeyUp);
            // 
            // lblMin
            // 
            resources.ApplyResources(this.lblMin, "lblMin");
            this.lblMin.Name = "lblMin";
            // 
            // lblMinPercent
            // 
            resources.ApplyResources(this.lblMinPercent, "lblMinPercent");
            this.lblMinPercent.Name = "lblMinPercent";
            // 
            // nudMinSuccessRate
            // 
            resources.ApplyResources(this.nudMinSuccessRate, "nudMinSuccessRate");
            this.nudMinSuccessRate.Name = "nudMinSuccessRate";
            this.nudMinSuccessRate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.successRate_KeyUp);
            // 
            // panelDisplay
            // 
            this.panelDisplay.Controls.Add(this.panelDataGridView);
            this.panelDisplay.Controls.Add(this.panelWindows);
            this.panelDisplay.Controls.Add(this.panelFrames);
            this.panelDisplay.Controls.Add(this.panelInfo);
            resources.ApplyResources(this.panelDisplay, "panelDisplay");
            this.panelDisplay.Name = "panelDisplay";
            // 
            // panelDataGridView
            // 
            this.panelDataGridView.Controls.Add(this.dgvFgpsRCStatus);
            resources.ApplyResources(this.panelDataGridView, "panelDataGridView");
            this.panelDataGridView.Name = "panelDataGridView";
            // 
            // panelWindows
            // 
            this.panelWindows.Controls.Add(this.lblWindows);
            resources.ApplyResources(this.panelWindows, "panelWindows");
            this.panelWindows.Name = "panelWindows";
            // 
            // lblWindows
            // 
            resources.ApplyResources(this.lblWindows, "lblWindows");
            this.lblWindows.Name = "lblWindows";
            // 
            // panelFrames
            // 
            this.panelFrames.Controls.Add(this.lblFrames);
            resources.ApplyResources(this.panelFrames, "panelFrames");
            this.panelFrames.Name = "panelFrames";
            // 
            // panelInfo
            // 
            this.panelInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.panelInfo.Controls.Add(this.lblInfo);
            resources.ApplyResources(this.panelInfo, "panelInfo");
            this.panelInfo.Name = "panelInfo";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetIconAlignment(this.lblInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblInfo.IconAlignment"))));
            this.lblInfo.Name = "lblInfo";
            // 
            // panelDisplayTitle
            // 
            this.panelDisplayTitle.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panelDisplayTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDisplayTitle.Controls.Add(this.panelStatus);
            this.panelDisplayTitle.Controls.Add(this.panelToggleDisplay);
            this.panelDisplayTitle.Controls.Add(this.lblDisplay);
            resources.ApplyResources(this.panelDisplayTitle, "panelDisplayTitle");
            this.panelDisplayTitle.Name = "panelDisplayTitle";
            // 
            // panelStatus
            // 
            resources.ApplyResources(this.panelStatus, "panelStatus");
            this.panelStatus.Controls.Add(this.lblLastUpdatedLbl);
            this.panelStatus.Controls.Add(this.lblLastUpdateDtValue);
            this.panelStatus.Controls.Add(this.lblLastUpdatedFrame);
            this.panelStatus.Controls.Add(this.lblLastUpdatedFrameNumber);
            this.panelStatus.Name = "panelStatus";
            // 
            // lblLastUpdatedLbl
            // 
            resources.ApplyResources(this.lblLastUpdatedLbl, "lblLastUpdatedLbl");
            this.lblLastUpdatedLbl.Name = "lblLastUpdatedLbl";
            // 
            // lblLastUpdateDtValue
            // 
            resources.ApplyResources(this.lblLastUpdateDtValue, "lblLastUpdateDtValue");
            this.lblLastUpdateDtValue.Name = "lblLastUpdateDtValue";
            // 
            // lblLastUpdatedFrame
            // 
            resources.ApplyResources(this.lblLastUpdatedFrame, "lblLastUpdatedFrame");
            this.lblLastUpdatedFrame.Name = "lblLastUpdatedFrame";
            // 
            // lblLastUpdatedFrameNumber
            // 
            resources.ApplyResources(this.lblLastUpdatedFrameNumber, "lblLastUpdatedFrameNumber");
            this.lblLastUpdatedFrameNumber.Name = "lblLastUpdatedFrameNumber";
            // 
            // panelToggleDisplay
            // 
            this.panelToggleDisplay.BackColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(this.panelToggleDisplay, "panelToggleDisplay");
            this.panelToggleDisplay.Name = "panelToggleDisplay";
            // 
            // lblDisplay
            // 
            resources.ApplyResources(this.lblDisplay, "lblDisplay");
            this.lblDisplay.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lblDisplay.Name = "lblDisplay";
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // toolTipCell
            // 
            this.toolTipCell.AutoPopDelay = 5000;
            this.toolTipCell.InitialDelay = 500;
            this.toolTipCell.ReshowDelay = 100;
            // 
            // bwStart
            // 
            this.bwStart.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwStart_DoWork);
            this.bwStart.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwWorkerStart_RunWorkerCompleted);
            // 
            // bwApplySuidFilter
            // 
            this.bwApplySuidFilter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwApplySuidFilter_DoWork);
            this.bwApplySuidFilter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwApplySuidFilter_RunWorkerCompleted);
            // 
            // toolTipRc
            // 
            this.toolTipRc.IsBalloon = true;
            this.toolTipRc.ShowAlways = true;
            this.toolTipRc.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // MelderiaFgpsRchTrackingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDisplay);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panelDisplayTitle);
            this.Controls.Add(this.panelSearchParameters);
            this.Controls.Add(this.panelSearchParametersTitle);
            this.Name = "MelderiaFgpsRchTrackingForm";
            this.ShowIcon = false;
            this.Activated += new System.EventHandler(this.MelderiaFgpsRchTrackingForm_Activated);
            this.Deactivate += new System.EventHandler(this.MelderiaFgpsRchTrackingForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MelderiaFgpsRchTrackingForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MelderiaFgpsRchTrackingForm_FormClosed);
            this.Load += new System.EventHandler(this.FgpsTrackingFrm_Load);
            this.Shown += new System.EventHandler(this.MelderiaFgpsRchTrackingForm_Shown);
            this.ResizeEnd += new System.EventHandler(this.MelderiaFgpsRchTrackingForm_ResizeEnd);
            this.Move += new System.EventHandler(this.MelderiaFgpsRchTrackingForm_Move);
            this.Resize += new System.EventHandler(this.MelderiaFgpsRchTrackingForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFgpsRCStatus)).EndInit();
            this.panelSearchParametersTitle.ResumeLayout(false);
            this.panelSearchParametersTitle.PerformLayout();
            this.panelSearchParameters.ResumeLayout(false);
            this.grpReportChannel.ResumeLayout(false);
            this.grpFilterBySuid.ResumeLayout(false);
            this.grpFilterBySuid.PerformLayout();
            this.grpFilterByWindowSuccessRate.ResumeLayout(false);
            this.grpFilterByWindowSuccessRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSuccessRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinSuccessRate)).EndInit();
            this.panelDisplay.ResumeLayout(false);
            this.panelDataGridView.ResumeLayout(false);
            this.panelWindows.ResumeLayout(false);
            this.panelFrames.ResumeLayout(false);
            this.panelFrames.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panelDisplayTitle.ResumeLayout(false);
            this.panelDisplayTitle.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
