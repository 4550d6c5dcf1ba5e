using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SollaTra.XRI.Common;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Xri;
using XriConfigurationLib;

namespace SollaTra.XRI.Config
{
    /// <summary>
    /// The XRI's configuration in tabs: the XRI's alias, and its multisite list. The configuration
    /// is fetched when the form is shown; Save sends it back whole, after which the XRI must reboot
    /// (IsRebootNeeded). Closing without saving drops the edits.
    /// </summary>
    public class XRIConfigForm : Form
    {
        /// <summary>
        /// The tabs, by index (ComConfig's tab page indexes).
        /// </summary>
        public enum XriTabType
        {
            Configuration = ComConfig.CONFIG_TAB_PAGE_INDEX,
            Multisite = ComConfig.MULTISITES_TAB_PAGE_INDEX
        }

        /// <summary>
        /// Limits of the multisite list: up to 10 XRC sites, site numbers 1 to 254, and up to 10
        /// XRT gateways, numbered 1 to 254.
        /// </summary>
        private const int MAX_XRC_SITE_COUNT = 10;
        private const int MAX_XRT_GATEWAY_COUNT = 10;
        private const int MIN_SITE_NUMBER = 1;
        private const int MAX_SITE_NUMBER = 254;

        private MelderiaNetConnection selConn;
        private MelderiaConnection con;
        private XriConfiguration config;
        private long melderiaVersion;
        private bool isRebootNeeded;

        private IContainer components = null;
        private TabControl tabConfig;
        private TabPage tabPageConfiguration;
        private Label lblAlias;
        private TextBox txtAlias;
        private TabPage tabPageMultisite;
        private XriDgvConfigMultisite dgvMultisite;
        private Panel pnlButtons;
        private Button btnSave;
        private Button btnClose;

        public XRIConfigForm(MelderiaNetConnection selConn, int tab, long melderiaVersion)
        {
            InitializeComponent();

            this.selConn = selConn;
            con = selConn.Con;
            this.melderiaVersion = melderiaVersion;
            tabConfig.SelectedIndex = tab;

            dgvMultisite.MaxXrcSiteCount = MAX_XRC_SITE_COUNT;
            dgvMultisite.MaxXrtGatewayCount = MAX_XRT_GATEWAY_COUNT;
            dgvMultisite.MinXrcSiteNumber = MIN_SITE_NUMBER;
            dgvMultisite.MaxXrcSiteNumber = MAX_SITE_NUMBER;
            dgvMultisite.MinXrtGatewayNumber = MIN_SITE_NUMBER;
            dgvMultisite.MaxXrtGatewayNumber = MAX_SITE_NUMBER;
            btnSave.Enabled = false;
        }

        public bool IsRebootNeeded
        {
            get { return isRebootNeeded; }
        }

        public MelderiaConnection Connection
        {
            get { return con; }
        }

        /// <summary>
        /// Shows the given tab of the open form.
        /// </summary>
        public void UpdateConfigForm(MelderiaNetConnection selConn, int tab)
        {
            tabConfig.SelectedIndex = tab;
            Activate();
        }

        private void XRIConfigForm_Shown(object sender, EventArgs e)
        {
            GetXriConfiguration();
            if (config != null)
            {
                txtAlias.Text = config.Alias;
                txtAlias.TextChanged += new EventHandler(txtAlias_TextChanged);
                dgvMultisite.DataSource = new BindingSource { DataSource = config.SiteInfoList };
                dgvMultisite.CheckDirty += new EventHandler(dgvMultisite_CheckDirty);
            }
        }

        private void GetXriConfiguration()
        {
            CyritraTrans trans = new CyritraTrans(con);
            Cursor = Cursors.WaitCursor;
            trans.MaxAttempts = 1;
            trans.SetTimeout(20000);
            MelderiaNetMsg msg = trans.SendWait(new CyritraGetConfig());
            Cursor = Cursors.Default;

            if (msg is CyritraNak && ((CyritraNak)msg).NakReasonCode == 12)
            {
                MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                Close();
            }
            else if (msg is CyritraXriConfigReturn)
            {
                XriConfiguration.Load(new MemoryStream(((CyritraXriConfigReturn)msg).config));
                config = XriConfiguration.GetInstance();
            }
        }

        private void txtAlias_TextChanged(object sender, EventArgs e)
        {
            config.Alias = txtAlias.Text;
            CheckConfigDirty();
        }

        private void dgvMultisite_CheckDirty(object sender, EventArgs e)
        {
            CheckConfigDirty();
        }

        private void CheckConfigDirty()
        {
            btnSave.Enabled = XriConfiguration.IsDirty();
        }

        private bool IsGridError()
        {
            foreach (DataGridViewRow row in dgvMultisite.Rows)
            {
                if (!string.IsNullOrEmpty(row.ErrorText))
                {
                    return true;
                }
            }
            return false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (IsGridError() || !dgvMultisite.EndEdit())
            {
                return;
            }

            if (MessageBox.Show(Translator.Lang.GetString("@Xri_Config_KEY_6"), Translator.Lang.GetString("@Xri_Config_KEY_7"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                MemoryStream stream = new MemoryStream();
                config.SaveToFile(stream);

                CyritraTrans trans = new CyritraTrans(con);
                MelderiaNetMsg msg = trans.SendWait(new CyritraXriSaveConfig(stream.ToArray()));
                if (msg == null || msg is CyritraNak)
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@Xri_Config_KEY_9"));
                }
                else
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@Xri_Config_KEY_12"));
                    isRebootNeeded = true;
                    Close();
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void XRIConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            dgvMultisite.Cleanup();
            e.Cancel = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XRIConfigForm));
            tabConfig = new TabControl();
            tabPageConfiguration = new TabPage();
            lblAlias = new Label();
            txtAlias = new TextBox();
            tabPageMultisite = new TabPage();
            dgvMultisite = new XriDgvConfigMultisite();
            pnlButtons = new Panel();
            btnSave = new Button();
            btnClose = new Button();
            tabConfig.SuspendLayout();
            tabPageConfiguration.SuspendLayout();
            tabPageMultisite.SuspendLayout();
            ((ISupportInitialize)dgvMultisite).BeginInit();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tabConfig
            // 
            tabConfig.Controls.Add(tabPageConfiguration);
            tabConfig.Controls.Add(tabPageMultisite);
            resources.ApplyResources(tabConfig, "tabConfig");
            tabConfig.Name = "tabConfig";
            tabConfig.SelectedIndex = 0;
            // 
            // tabPageConfiguration
            // 
            tabPageConfiguration.Controls.Add(lblAlias);
            tabPageConfiguration.Controls.Add(txtAlias);
            resources.ApplyResources(tabPageConfiguration, "tabPageConfiguration");
            tabPageConfiguration.Name = "tabPageConfiguration";
            tabPageConfiguration.UseVisualStyleBackColor = true;
            // 
            // lblAlias
            // 
            resources.ApplyResources(lblAlias, "lblAlias");
            lblAlias.Name = "lblAlias";
            // 
            // txtAlias
            // 
            resources.ApplyResources(txtAlias, "txtAlias");
            txtAlias.Name = "txtAlias";
            // 
            // tabPageMultisite
            // 
            tabPageMultisite.Controls.Add(dgvMultisite);
            resources.ApplyResources(tabPageMultisite, "tabPageMultisite");
            tabPageMultisite.Name = "tabPageMultisite";
            tabPageMultisite.UseVisualStyleBackColor = true;
            // 
            // dgvMultisite
            // 
            dgvMultisite.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgvMultisite, "dgvMultisite");
            dgvMultisite.Name = "dgvMultisite";
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnSave);
            pnlButtons.Controls.Add(btnClose);
            resources.ApplyResources(pnlButtons, "pnlButtons");
            pnlButtons.Name = "pnlButtons";
            // 
            // btnSave
            // 
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // XRIConfigForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabConfig);
            Controls.Add(pnlButtons);
            Name = "XRIConfigForm";
            ShowIcon = false;
            FormClosing += new FormClosingEventHandler(XRIConfigForm_FormClosing);
            Shown += new EventHandler(XRIConfigForm_Shown);
            tabConfig.ResumeLayout(false);
            tabPageConfiguration.ResumeLayout(false);
            tabPageConfiguration.PerformLayout();
            tabPageMultisite.ResumeLayout(false);
            ((ISupportInitialize)dgvMultisite).EndInit();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
