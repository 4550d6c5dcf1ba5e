/*
 * Reads the controller's failover configuration when the window loads, lets the user edit the role
 * and the pair's addresses, and writes the whole configuration back on save. The state read on
 * load is kept in a field and sent back unchanged, because the form has no control for it. If the
 * read fails, Save stays disabled, so a save always follows a successful read.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CPFormsControlsLib.Masks;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Failover;

namespace CPFormsControlsLib.Failover
{
    /// <summary>
    /// The site controller's failover role (Settings > Controller Role): its role in a redundant
    /// pair, its state, and the addresses of the pair.
    /// </summary>
    public partial class FrmControllerRole : Form
    {
        private readonly MelderiaConnection connection;

        /// <summary>
        /// The state as read; it is the controller's own and goes back unchanged.
        /// </summary>
        private FailoverState state;

        public FrmControllerRole(MelderiaConnection connection)
        {
            InitializeComponent();
            this.connection = connection;

            // The combo holds the FailoverRole values themselves and only shows their
            // descriptions, so SelectedItem can be set from the reply and cast straight back to
            // FailoverRole.
            cmbRole.FormattingEnabled = true;
            cmbRole.Format += cmbRole_Format;
            foreach (FailoverRole role in Enum.GetValues(typeof(FailoverRole)))
            {
                cmbRole.Items.Add(role);
            }
        }

        /// <summary>
        /// Nothing can be saved until the configuration was read.
        /// </summary>
        private void FrmControllerRole_Load(object sender, EventArgs e)
        {
            MelderiaNetMsg reply = new CyritraTrans(connection).SendWait(new CyritraFailoverConfigReq());
            CyritraFailoverConfigResp config = reply as CyritraFailoverConfigResp;
            if (config != null)
            {
                // If the reply's role is not among the items, nothing is selected, and the null
                // check in btnSave_Click refuses the save.
                cmbRole.SelectedItem = config.foRole;
                state = config.foState;
                lblStateValue.Text = config.foState.Description();
                txtActiveIp.Text = config.activeIp;
                txtInactiveIp.Text = config.inactiveIp;
                // The mask arrives as a number and is shown as dotted text, e.g. 0xffffff00 shows
                // as 255.255.255.0.
                txtSubnetMask.Text = IpAddressText.FromMask(config.subnetMask);
                txtGateway.Text = config.gateWay;
                txtDns1.Text = config.dns1;
                txtDns2.Text = config.dns2;
                txtPrimaryFailoverNetIp.Text = config.primaryFailoverNetIp;
                txtSecondaryFailoverNetIp.Text = config.secondaryFailoverNetIp;
            }
            else
            {
                lblStatus.Text = SiteControlReply.Describe(reply);
                btnSave.Enabled = false;
            }
        }

        private void cmbRole_Format(object sender, ListControlConvertEventArgs e)
        {
            // e.ListItem is the boxed enum value added in the constructor.
            e.Value = ((FailoverRole)e.ListItem).Description();
        }

        private void txtAddress_KeyDown(object sender, KeyEventArgs e)
        {
            TextboxMasks.IpMask((TextBox)sender, e);
        }

        /// <summary>
        /// An address may be left empty; the subnet mask may not.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each box is checked only when it has text, so "" passes while "10.0.0" fails, since
            // IsValid wants exactly four dotted parts.
            TextBox[] addresses = { txtActiveIp, txtInactiveIp, txtGateway, txtDns1, txtDns2, txtPrimaryFailoverNetIp, txtSecondaryFailoverNetIp };
            long subnetMask;
            if (cmbRole.SelectedItem == null
                || addresses.Any(address => address.Text.Length > 0 && !IpAddressText.IsValid(address.Text))
                || !IpAddressText.TryParseMask(txtSubnetMask.Text, out subnetMask))
            {
                lblStatus.Text = Translator.Lang.GetString("@FrmControllerRole_KEY_1");
                return;
            }

            CyritraFailoverConfigSet config = new CyritraFailoverConfigSet
            {
                activeIp = txtActiveIp.Text,
                inactiveIp = txtInactiveIp.Text,
                subnetMask = subnetMask,
                gateWay = txtGateway.Text,
                dns1 = txtDns1.Text,
                dns2 = txtDns2.Text,
                primaryFailoverNetIp = txtPrimaryFailoverNetIp.Text,
                secondaryFailoverNetIp = txtSecondaryFailoverNetIp.Text,
                foRole = (FailoverRole)cmbRole.SelectedItem,
                foState = state
            };
            MelderiaNetMsg reply = new CyritraTrans(connection).SendWait(config);
            // Only a CyritraAck counts as success. Any other reply, including an error, is
            // described as it is.
            lblStatus.Text = reply is CyritraAck ? Translator.Lang.GetString("@FrmControllerRole_KEY_2") : SiteControlReply.Describe(reply);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
