/*
 * Loads the XRI configuration into one shared XriConfiguration instance, binds its fields to the
 * tab controls, and writes it back on request. On Shown, GetXriConfiguration fetches the
 * configuration over the connection and fills the controls. Every change handler then writes
 * straight into that shared instance and calls CheckConfigDirty, so the Save button follows
 * XriConfiguration.IsDirty. btnSave_Click checks the grid, asks for confirmation, serializes the
 * instance and sends it. CheckAccess runs on both replies and closes the form when privilege is
 * refused.
 */
using System;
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
    /// The XRI's configuration in tabs (ComConfig's tab page indexes): the XRI's alias and
    /// telephone mode, its multisite list, its SIP account and its PIN. The configuration is
    /// fetched when the form is shown; Save sends it back whole, after which the XRI must reboot
    /// (IsRebootNeeded). Closing without saving drops the edits.
    /// </summary>
    public partial class XRIConfigForm : Form
    {
        /// <summary>
        /// The tabs, by index (ComConfig's tab page indexes).
        /// </summary>
        public enum XriTabType
        {
            /// <summary>
            /// Each member equals a tab index, so a member cast to int can be passed as the
            /// constructor's tab argument; the SIP and PIN tabs have no member.
            /// </summary>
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
        /// <summary>
        /// Stays null until a fetch succeeds; it is the instance XriConfiguration.GetInstance
        /// returns, so edits made here are what IsDirty and SaveToFile see.
        /// </summary>
        private XriConfiguration config;
        private long melderiaVersion;
        /// <summary>
        /// Set only after the XRI acknowledges a save, and read by the caller through
        /// IsRebootNeeded once the form has closed.
        /// </summary>
        private bool isRebootNeeded;

        public XRIConfigForm(MelderiaNetConnection selConn, int tab, long melderiaVersion)
        {
            InitializeComponent();

            this.selConn = selConn;
            con = selConn.Con;
            this.melderiaVersion = melderiaVersion;
            tabConfig.SelectedIndex = tab;

            // The grid's limits are set here, before Shown binds its data source.
            dgvMultisite.MaxXrcSiteCount = MAX_XRC_SITE_COUNT;
            dgvMultisite.MaxXrtGatewayCount = MAX_XRT_GATEWAY_COUNT;
            dgvMultisite.MinXrcSiteNumber = MIN_SITE_NUMBER;
            dgvMultisite.MaxXrcSiteNumber = MAX_SITE_NUMBER;
            dgvMultisite.MinXrtGatewayNumber = MIN_SITE_NUMBER;
            dgvMultisite.MaxXrtGatewayNumber = MAX_SITE_NUMBER;
            // Binding the enum values makes SelectedItem a TelephoneMode value, which the change
            // handler casts back.
            cboTelephoneMode.DataSource = Enum.GetValues(typeof(TelephoneMode));
            // Only CheckConfigDirty enables Save; if loading fails, no handler is attached and
            // Save stays disabled.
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
            // Neither refetches nor rebinds anything, so edits already made in the form are kept.
            tabConfig.SelectedIndex = tab;
            Activate();
        }

        /// <summary>
        /// The controls are filled before their change handlers are attached, so the loaded values
        /// do not count as edits.
        /// </summary>
        private void XRIConfigForm_Shown(object sender, EventArgs e)
        {
            GetXriConfiguration();
            // A failed fetch leaves config null: the controls stay empty and no handler is
            // attached.
            if (config != null)
            {
                txtAlias.Text = config.Alias;
                cboTelephoneMode.SelectedItem = config.TelephoneMode;
                txtSipServer.Text = config.Sip.Server;
                nudSipPort.Value = config.Sip.Port;
                txtSipUserName.Text = config.Sip.UserName;
                txtSipPassword.Text = config.Sip.Password;
                txtPin.Text = config.Pin;

                txtAlias.TextChanged += new EventHandler(txtAlias_TextChanged);
                cboTelephoneMode.SelectedIndexChanged += new EventHandler(cboTelephoneMode_SelectedIndexChanged);
                txtSipServer.TextChanged += new EventHandler(sip_Changed);
                nudSipPort.ValueChanged += new EventHandler(sip_Changed);
                txtSipUserName.TextChanged += new EventHandler(sip_Changed);
                txtSipPassword.TextChanged += new EventHandler(sip_Changed);
                txtPin.TextChanged += new EventHandler(txtPin_TextChanged);
                // The grid edits config.SiteInfoList itself through the BindingSource, so row
                // changes go into the configuration that is saved.
                dgvMultisite.DataSource = new BindingSource { DataSource = config.SiteInfoList };
                dgvMultisite.CheckDirty += new EventHandler(dgvMultisite_CheckDirty);
            }
        }

        private void GetXriConfiguration()
        {
            // The wait cursor stays on while SendWait blocks for one attempt, with a 20000
            // timeout.
            CyritraTrans trans = new CyritraTrans(con);
            Cursor = Cursors.WaitCursor;
            trans.MaxAttempts = 1;
            trans.SetTimeout(20000);
            MelderiaNetMsg msg = trans.SendWait(new CyritraGetConfig());
            Cursor = Cursors.Default;

            // All three must hold before config is set: a reply, access granted, and the expected
            // reply type.
            if (msg != null && CheckAccess(msg) && msg is CyritraXriConfigReturn)
            {
                // Load builds the shared instance from the returned bytes; GetInstance then hands
                // that instance back.
                XriConfiguration.Load(new MemoryStream(((CyritraXriConfigReturn)msg).config));
                config = XriConfiguration.GetInstance();
            }
        }

        /// <summary>
        /// On a no-privilege reply it shows the message, closes the form and returns false; callers
        /// must stop on false.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool proceed = true;
            if (CPFormsControlsLib.SiteControlReply.IsNoPrivilege(msg))
            {
                MessageBox.Show(this, Translator.Lang.GetString("@MelderiaConfigForm_KEY_13"));
                proceed = false;
                Close();
            }
            return proceed;
        }

        private void txtAlias_TextChanged(object sender, EventArgs e)
        {
            config.Alias = txtAlias.Text;
            CheckConfigDirty();
        }

        private void cboTelephoneMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            config.TelephoneMode = (TelephoneMode)cboTelephoneMode.SelectedItem;
            CheckConfigDirty();
        }

        private void sip_Changed(object sender, EventArgs e)
        {
            // One handler serves all four SIP controls, so every SIP field is copied on each
            // change.
            config.Sip.Server = txtSipServer.Text;
            config.Sip.Port = (int)nudSipPort.Value;
            config.Sip.UserName = txtSipUserName.Text;
            config.Sip.Password = txtSipPassword.Text;
            CheckConfigDirty();
        }

        private void txtPin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass, so the PIN can still be edited.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtPin_TextChanged(object sender, EventArgs e)
        {
            config.Pin = txtPin.Text;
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

        /// <summary>
        /// Row ErrorText is set by the grid's validation and by its DataError handler; any
        /// non-empty text blocks saving.
        /// </summary>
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

        /// <summary>
        /// A refused save (no privilege) is told and closes the form; any other NAK, or no reply,
        /// leaves the form open with the edits for another try.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell being edited, and a commit that fails validation also stops
            // the save.
            if (IsGridError() || !dgvMultisite.EndEdit())
            {
                return;
            }

            // Only Yes goes on to save; No and Cancel both return with the edits kept.
            if (MessageBox.Show(Translator.Lang.GetString("@Xri_Config_KEY_6"), Translator.Lang.GetString("@Xri_Config_KEY_7"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                MemoryStream stream = new MemoryStream();
                config.SaveToFile(stream);

                // Unlike the fetch, this transaction keeps CyritraTrans's default attempts and
                // timeout.
                CyritraTrans trans = new CyritraTrans(con);
                MelderiaNetMsg msg = trans.SendWait(new CyritraXriSaveConfig(stream.ToArray()));
                // No reply and a NAK show the same message and leave the form open.
                if (msg == null)
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@Xri_Config_KEY_9"));
                }
                else if (CheckAccess(msg))
                {
                    if (msg is CyritraNak)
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
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void XRIConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unhooking the grid's events keeps its validation, which can cancel on a bad cell or
            // row, and its CheckDirty from running during the close; the close itself is never
            // cancelled.
            dgvMultisite.Cleanup();
            e.Cancel = false;
        }
    }
}
