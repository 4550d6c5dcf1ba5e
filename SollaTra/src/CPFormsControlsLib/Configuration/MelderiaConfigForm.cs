using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;

namespace CPFormsControlsLib.Configuration
{
    /// <summary>
    /// The site's configuration (Settings > Configuration): read from the site, edited and saved
    /// back. The General tab holds the site and network ids; the Advanced tab, shown when the
    /// program was started with -ENABLEADVANCEDCONFIGTAB, every other parameter. Without it those
    /// go back to the site as they came.
    /// </summary>
    public partial class MelderiaConfigForm : Form
    {
        /// <summary>
        /// The controller's software version: shown, not edited.
        /// </summary>
        private const string VERSION_PARAMETER = "VERSION";

        private readonly MelderiaNetConnection netConnection;
        private MelderiaConfig config;

        public MelderiaConfigForm(MelderiaNetConnection netConnection, bool isAdvancedTabShown)
        {
            InitializeComponent();
            this.netConnection = netConnection;
            if (!isAdvancedTabShown)
            {
                tabControl1.TabPages.Remove(tabAdvanced);
            }
            lblSaveSuccess.Visible = false;
        }

        /// <summary>
        /// True once the site has accepted a save.
        /// </summary>
        public bool IsSaved { get; private set; }

        private void MelderiaConfigForm_Shown(object sender, EventArgs e)
        {
            // Keeps the designer from opening a network transaction.
            if (!DesignMode)
            {
                GetConfiguration();
            }
        }

        private void GetConfiguration()
        {
            CyritraTrans trans = new CyritraTrans(netConnection.Con);
            Cursor = Cursors.WaitCursor;
            MelderiaNetMsg resp = trans.SendWait(new CyritraGetConfig());
            Cursor = Cursors.Default;
            if (resp is CyritraConfigReturn)
            {
                config = new MelderiaConfig(new MemoryStream(((CyritraConfigReturn)resp).config));
                ShowConfiguration();
            }
            else if (CheckAccess(resp))
            {
                // Nothing to edit without the configuration.
                MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_Read_KEY_1"));
                Close();
            }
        }

        private void ShowConfiguration()
        {
            nudSiteId.Value = config.LOCAL_SITE_ID;
            nudNetworkId.Value = config.LOCAL_NET_ID;
            dgvAdvanced.Rows.Clear();
            foreach (string name in config.Names)
            {
                if (name != "LOCAL_SITE_ID" && name != "LOCAL_NET_ID")
                {
                    int row = dgvAdvanced.Rows.Add(name, config[name]);
                    dgvAdvanced.Rows[row].ReadOnly = name == VERSION_PARAMETER;
                }
            }
        }

        /// <summary>
        /// Returns false and closes the form for a NAK with reason code 12 (access refused).
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool retVal = true;
            if (SiteControlReply.IsNoPrivilege(msg))
            {
                MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                retVal = false;
                Close();
            }
            return retVal;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            lblSaveSuccess.Visible = false;
            try
            {
                config["LOCAL_SITE_ID"] = nudSiteId.Value.ToString(CultureInfo.InvariantCulture);
                config["LOCAL_NET_ID"] = nudNetworkId.Value.ToString(CultureInfo.InvariantCulture);
                foreach (DataGridViewRow row in dgvAdvanced.Rows)
                {
                    config[(string)row.Cells[colName.Index].Value] = Convert.ToString(row.Cells[colValue.Index].Value, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // A number parameter holds something else; nothing is sent.
                MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_Save_KEY_1"));
                return;
            }

            MemoryStream stream = new MemoryStream();
            config.Save(stream);
            CyritraTrans trans = new CyritraTrans(netConnection.Con);
            Cursor = Cursors.WaitCursor;
            MelderiaNetMsg msg = trans.SendWait(new CyritraSaveConfig { config = stream.ToArray() });
            Cursor = Cursors.Default;
            if (msg == null || msg is CyritraNak)
            {
                if (CheckAccess(msg))
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_Save_KEY_2"));
                }
            }
            else
            {
                lblSaveSuccess.Visible = true;
                IsSaved = true;
                // The connection reads the configuration again, so the site details show the
                // saved ids.
                netConnection.UpdateConfiguration();
            }
        }
    }
}
