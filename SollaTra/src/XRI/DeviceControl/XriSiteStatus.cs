/*
 * Shows a read-only grid of per-site status fetched over a connection with one request and reply.
 * When the form is first shown, it sends the request. If the reply reports no privilege, it stops,
 * because the form has already closed. Otherwise it binds the returned list to the grid and then
 * adds the four columns. The refresh button empties the list and the grid, asks again and rebinds,
 * so the list field is the state shared by fetching, binding and refreshing.
 */
namespace SollaTra.XRI.DeviceControl
{
    using System;
    using SytaDor;
    using SytaDor.Connections;
    using SytaDor.Xri;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    public class XriSiteStatus : Form
    {
        /// <summary>
        /// Set only by CheckAccess on a no-privilege reply; the Shown handler then skips binding
        /// because the form is already closing.
        /// </summary>
        private bool accessDenied;

        private MelderiaNetConnection selConn;
        private MelderiaConnection con;
        private IContainer components;

        /// <summary>
        /// Starts empty, so the grid can still bind when no reply arrives; a status reply replaces
        /// it with the reply's own list.
        /// </summary>
        private List<CyritraXriSiteStatusResp.SiteStatusInfo> ssInfo = new List<CyritraXriSiteStatusResp.SiteStatusInfo>();
        private string COL_SITENO = Translator.Lang.GetString("@Xri_SiteStatus_KEY_1");
        private string COL_ALIAS = Translator.Lang.GetString("@Xri_SiteStatus_KEY_2");
        private string COL_HOST = Translator.Lang.GetString("@Xri_SiteStatus_KEY_3");
        private string COL_CONNECTED = Translator.Lang.GetString("@Xri_SiteStatus_KEY_4");

        public XriSiteStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With the parameterless constructor, con stays null and GetXriSiteStatus sends nothing.
        /// </summary>
        public XriSiteStatus(MelderiaNetConnection selConn)
        {
            InitializeComponent();
            this.selConn = selConn;
            this.con = selConn.Con;
        }
 
        private void XriSiteStatus_Shown(object sender, EventArgs e)
        {
            this.GetXriSiteStatus();
            if (this.accessDenied)
            {
                return;
            }
            // Binding happens before the columns exist; AutoGenerateColumns is off, so only the
            // columns added here show data, each filled from the property named by its
            // DataPropertyName.
            this.dgvSiteStatus.SuspendLayout();
            this.DisplaySiteStatus();
            this.InitializeSiteStatusTable();
            this.dgvSiteStatus.ResumeLayout();
        }

        private void InitializeSiteStatusTable()
        {
            // Column names are translated header strings, so DataPropertyName alone picks the
            // bound property.
            this.dgvSiteStatus.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "SiteNo", Name = this.COL_SITENO, Width = 180 });
            this.dgvSiteStatus.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Alias", Name = this.COL_ALIAS, Width = 180 });
            this.dgvSiteStatus.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Host", Name = this.COL_HOST, Width = 120 });
            this.dgvSiteStatus.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "ConnectedStr", Name = this.COL_CONNECTED, Width = 120 });
        }

        private void DisplaySiteStatus()
        {
            this.dgvSiteStatus.AutoGenerateColumns = false;
            this.dgvSiteStatus.DataSource = new BindingSource() { DataSource = ssInfo };
        }


        private void GetXriSiteStatus()
        {
            if (con != null)
            {
                CyritraTrans nt = new CyritraTrans(con);
                CyritraXriSiteStatusReq req = new CyritraXriSiteStatusReq();
                // SendWait waits for the reply; a null result is reported to the user and leaves
                // ssInfo unchanged.
                MelderiaNetMsg msg = nt.SendWait(req);

                if ( (msg != null) && (CheckAccess(msg)) )
                {
                    if ( msg is CyritraXriSiteStatusResp )
                    {
                        CyritraXriSiteStatusResp resp = (CyritraXriSiteStatusResp)msg;
                        // A reply of any other type passes the access check but leaves ssInfo as
                        // it was.
                        this.ssInfo = resp.SiteStatusList; 
                    }
                }
                else if (msg == null)
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@Xri_SiteStatus_KEY_5"));
                }
            }
            
        }

        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool proceed = true;
            if (CPFormsControlsLib.SiteControlReply.IsNoPrivilege(msg))
            {
                MessageBox.Show(Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                proceed = false;
                this.accessDenied = true;
                // Closing happens inside GetXriSiteStatus, so its callers must check accessDenied
                // before touching the grid.
                this.Close();
            }

            return proceed;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // ssInfo can be the reply's own list, so this empties that list as well.
            this.ssInfo.Clear();
            this.dgvSiteStatus.Rows.Clear();
            this.GetXriSiteStatus();
            // A fresh BindingSource wraps whatever list ssInfo now holds; the columns added on
            // first show remain.
            this.DisplaySiteStatus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XriSiteStatus));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvSiteStatus = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSiteStatus)).BeginInit();
            this.panel1.SuspendLayout();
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
            // dgvSiteStatus
            // 
            this.dgvSiteStatus.AllowUserToAddRows = false;
            this.dgvSiteStatus.AllowUserToDeleteRows = false;
            this.dgvSiteStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvSiteStatus, "dgvSiteStatus");
            this.dgvSiteStatus.Name = "dgvSiteStatus";
            this.dgvSiteStatus.ReadOnly = true;
            this.dgvSiteStatus.RowTemplate.Height = 24;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.dgvSiteStatus);
            this.panel1.Name = "panel1";
            // 
            // XriSiteStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlButtons);
            this.Name = "XriSiteStatus";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.XriSiteStatus_Shown);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSiteStatus)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Panel pnlButtons;
        private Button btnRefresh;
        private Button btnClose;
        private DataGridView dgvSiteStatus;
        private Panel panel1;
    }
}
