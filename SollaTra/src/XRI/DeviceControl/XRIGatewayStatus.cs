/*
 * Shows, in a read-only grid, the gateway status list that one request returns over a connection
 * taken from the caller. When the form is first shown, GetGatewayStatus sends the request and
 * blocks for the reply, UpdateGatewayStatus binds the resulting list, and InitializeStatusTable
 * adds the four columns; Refresh repeats the fetch and bind but keeps those columns. The shared
 * state is gatewayInfo, which a status reply replaces, and accessDenied, which a no-privilege
 * reply sets so the Shown handler stops before building the grid.
 */
namespace SollaTra.XRI.DeviceControl
{
    using System;
    using SytaDor;
    using SytaDor.Connections;
    using SytaDor.Xri;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    public class XRIGatewayStatus : Form
    {
        /// <summary>
        /// Set only by CheckAccess and never reset; only the Shown handler reads it.
        /// </summary>
        private bool accessDenied;

        private MelderiaNetConnection selConn;
        private MelderiaConnection con;
        private IContainer components;

        /// <summary>
        /// Starts as an empty list, so binding before any reply shows no rows.
        /// </summary>
        private List<CyritraXriGatewayStatusResp.GatewayStatusInfo> gatewayInfo = new List<CyritraXriGatewayStatusResp.GatewayStatusInfo>();
        /// <summary>
        /// Column names come from the translator once, at construction.
        /// </summary>
        private string COL_ALIAS = Translator.Lang.GetString("@Xri_Gateway_KEY_1");
        private string COL_HOST = Translator.Lang.GetString("@Xri_Gateway_KEY_2");
        private string COL_PORT = Translator.Lang.GetString("@Xri_Gateway_KEY_3");
        private string COL_CONNECTED = Translator.Lang.GetString("@Xri_Gateway_KEY_4");

        /// <summary>
        /// This constructor leaves con null, so GetGatewayStatus sends nothing and the grid stays
        /// empty.
        /// </summary>
        public XRIGatewayStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// selConn must not be null; its connection is kept for every later request.
        /// </summary>
        public XRIGatewayStatus(MelderiaNetConnection selConn)
        {
            InitializeComponent();
            this.selConn = selConn;
            // The connection reference is read once here, so a later change to selConn.Con does
            // not reach this form.
            this.con = selConn.Con;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Emptying the list first means a failed or unexpected reply leaves an empty table
            // instead of old rows.
            this.gatewayInfo.Clear();
            this.dgvGatewayStatus.Rows.Clear();
            this.GetGatewayStatus();
            // New rows appear only through this rebind, because the grid is still bound to the
            // BindingSource made for the earlier list.
            this.UpdateGatewayStatus();
        }

        /// <summary>
        /// SendWait runs on the UI thread and holds the form until it returns. Columns are added
        /// once, after binding.
        /// </summary>
        private void XRIGatewayStatus_Shown(object sender, EventArgs e)
        {
            this.GetGatewayStatus();
            // CheckAccess has already closed the form in this case, so no binding or columns are
            // set up.
            if (this.accessDenied)
            {
                return;
            }
            this.dgvGatewayStatus.SuspendLayout();
            this.UpdateGatewayStatus();
            // Refresh never calls this, so each column is added once and later rebinds find their
            // data through the same DataPropertyName values.
            this.InitializeStatusTable();
            this.dgvGatewayStatus.ResumeLayout();
        }

        private void InitializeStatusTable()
        {
            // DataPropertyName values must match properties of GatewayStatusInfo.
            this.dgvGatewayStatus.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Alias", Name = this.COL_ALIAS, Width = 180 });
            this.dgvGatewayStatus.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Host", Name = this.COL_HOST, Width = 180 });
            this.dgvGatewayStatus.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Port", Name = this.COL_PORT, Width = 120 });
            this.dgvGatewayStatus.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Connected", Name = this.COL_CONNECTED, Width = 120 });
        }

        private void UpdateGatewayStatus()
        {
            // Set before DataSource so the grid creates no columns of its own.
            this.dgvGatewayStatus.AutoGenerateColumns = false;
            // Rebinding is required because gatewayInfo may now refer to a different list
            // instance.
            this.dgvGatewayStatus.DataSource = new BindingSource() { DataSource = gatewayInfo };
        }

        private void GetGatewayStatus()
        {
            if (con != null)
            {
                // A new transaction object is made for each request, all on the same stored
                // connection.
                CyritraTrans nt = new CyritraTrans(con);
                CyritraXriGatewayStatusReq req = new CyritraXriGatewayStatusReq();
                // Blocks until a reply arrives; a null result is handled as no reply in the else
                // branch.
                MelderiaNetMsg msg = nt.SendWait(req);

                // Because && short-circuits, CheckAccess runs only for a non-null reply; when it
                // returns false, neither branch runs, so no second message box follows the access
                // message.
                if ((msg != null) && (CheckAccess(msg)))
                {
                    // Replies of any other type leave gatewayInfo unchanged.
                    if (msg is CyritraXriGatewayStatusResp)
                    {
                        CyritraXriGatewayStatusResp resp = (CyritraXriGatewayStatusResp)msg;
                        // The reply's own list becomes the data source, so the Clear in
                        // btnRefresh_Click empties that same list.
                        this.gatewayInfo = resp.GatewayStatusList; 
                    }
                }
                else if (msg == null)
                {
                    // Passing this form as owner makes the box modal to it.
                    MessageBox.Show(this, Translator.Lang.GetString("@Xri_Gateway_KEY_5"));
                }
            }
        }

        /// <summary>
        /// Only a no-privilege NAK returns false, after a message and closing
        /// the form.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool proceed = true;
            if (CPFormsControlsLib.SiteControlReply.IsNoPrivilege(msg))
            {
                MessageBox.Show(Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                proceed = false;
                this.accessDenied = true;
                // Closing here while Shown is running is why that handler checks accessDenied as
                // soon as GetGatewayStatus returns.
                this.Close();
            }

            return proceed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Sizes, positions and texts come from the form's resources through ApplyResources; the
        /// Shown and Click handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XRIGatewayStatus));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvGatewayStatus = new System.Windows.Forms.DataGridView();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGatewayStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnRefresh);
            this.pnlButtons.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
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
            // dgvGatewayStatus
            // 
            this.dgvGatewayStatus.AllowUserToAddRows = false;
            this.dgvGatewayStatus.AllowUserToDeleteRows = false;
            this.dgvGatewayStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvGatewayStatus, "dgvGatewayStatus");
            this.dgvGatewayStatus.Name = "dgvGatewayStatus";
            this.dgvGatewayStatus.ReadOnly = true;
            this.dgvGatewayStatus.RowTemplate.Height = 24;
            // 
            // XRIGatewayStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvGatewayStatus);
            this.Controls.Add(this.pnlButtons);
            this.Name = "XRIGatewayStatus";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.XRIGatewayStatus_Shown);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGatewayStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlButtons;
        private Button btnRefresh;
        private Button btnClose;
        /// <summary>
        /// Read-only, with adding and deleting rows turned off, so the grid only displays the bound
        /// list.
        /// </summary>
        private DataGridView dgvGatewayStatus;
    }
}
