using System;
using System.Globalization;
using System.Windows.Forms;
using CPFormsControlsLib.Masks;
using SytaDor;
using SytaDor.Connections;

namespace CPFormsControlsLib.Failover
{
    /// <summary>
    /// The site controller's network settings (Network > Settings): its network and site ids and
    /// its address on the LAN.
    /// </summary>
    public partial class FrmControllerIpAddress : Form
    {
        /// <summary>
        /// True when a saved address needs the site to be reconnected.
        /// </summary>
        public bool disconnect;

        private readonly MelderiaConnection connection;

        public FrmControllerIpAddress(MelderiaConnection connection)
        {
            InitializeComponent();
            this.connection = connection;
        }

        /// <summary>
        /// Nothing can be saved until the settings were read.
        /// </summary>
        private void FrmControllerIpAddress_Load(object sender, EventArgs e)
        {
            MelderiaNetMsg reply = new CyritraTrans(connection).SendWait(new CyritraNetworkReq());
            CyritraNetworkResp network = reply as CyritraNetworkResp;
            if (network != null)
            {
                txtNetworkId.Text = network.NetworkId.ToString(CultureInfo.CurrentCulture);
                txtSiteId.Text = network.SiteId.ToString(CultureInfo.CurrentCulture);
                txtIpAddress.Text = network.IpAddress;
                txtSubnetMask.Text = IpAddressText.FromMask(network.SubnetMask);
                txtGateway.Text = network.Gateway;
            }
            else
            {
                lblStatus.Text = SiteControlReply.Describe(reply);
                btnSave.Enabled = false;
            }
        }

        private void txtAddress_KeyDown(object sender, KeyEventArgs e)
        {
            TextboxMasks.IpMask((TextBox)sender, e);
        }

        /// <summary>
        /// The controller takes the new settings at once, so after a save the site is reconnected
        /// when the window closes. The gateway may be left empty.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            int networkId;
            int siteId;
            long subnetMask;
            if (!int.TryParse(txtNetworkId.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out networkId)
                || !int.TryParse(txtSiteId.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out siteId)
                || !IpAddressText.IsValid(txtIpAddress.Text)
                || !IpAddressText.TryParseMask(txtSubnetMask.Text, out subnetMask)
                || (txtGateway.Text.Length > 0 && !IpAddressText.IsValid(txtGateway.Text)))
            {
                lblStatus.Text = Translator.Lang.GetString("@FrmControllerIpAddress_KEY_1");
                return;
            }

            CyritraSaveNetwork network = new CyritraSaveNetwork
            {
                NetworkId = networkId,
                SiteId = siteId,
                IpAddress = txtIpAddress.Text,
                SubnetMask = subnetMask,
                Gateway = txtGateway.Text
            };
            MelderiaNetMsg reply = new CyritraTrans(connection).SendWait(network);
            if (reply is CyritraAck)
            {
                disconnect = true;
                lblStatus.Text = Translator.Lang.GetString("@FrmControllerIpAddress_KEY_2");
            }
            else
            {
                lblStatus.Text = SiteControlReply.Describe(reply);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
