/*
 * Shows a read-only grid of the sites reported by the connected site, with an id, an address and
 * an online or offline text for each. ReadSiteStatus reads the list when the form loads and again
 * on each Refresh click.
 */
using System;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.SiteStatus;

namespace CPFormsControlsLib.SiteStatus
{
    /// <summary>
    /// The status of the sites of the network (Site Control > Status), as the connected site
    /// sees them: one row for each site, this one first.
    /// </summary>
    public partial class FrmSiteStatus : Form
    {
        private readonly MelderiaConnection connection;

        public FrmSiteStatus(MelderiaConnection connection)
        {
            InitializeComponent();
            this.connection = connection;
            colSiteId.HeaderText = Translator.Lang.GetString("@FrmSiteStatus_KEY_1");
            colIpAddress.HeaderText = Translator.Lang.GetString("@FrmSiteStatus_KEY_2");
            colStatus.HeaderText = Translator.Lang.GetString("@FrmSiteStatus_KEY_3");
        }

        private void FrmSiteStatus_Load(object sender, EventArgs e)
        {
            ReadSiteStatus();
        }

        private void ReadSiteStatus()
        {
            // Rows are cleared before the request, so a refused or failed read leaves the grid
            // empty instead of showing the old list.
            dgvSiteStatus.Rows.Clear();
            MelderiaNetMsg reply = new CyritraTrans(connection).SendWait(new CyritraSiteStatusListReq());
            CyritraSiteStatusListResp siteList = reply as CyritraSiteStatusListResp;
            if (siteList != null)
            {
                foreach (SiteStatusInfo site in siteList.ssiList)
                {
                    // Rows follow the order of ssiList, and IsOnline picks one of two translated
                    // texts.
                    dgvSiteStatus.Rows.Add(site.SiteId, site.IpAddress,
                        Translator.Lang.GetString(site.IsOnline ? "@FrmSiteStatus_KEY_4" : "@FrmSiteStatus_KEY_5"));
                }
                lblStatus.Text = "";
            }
            else
            {
                // Any reply other than a CyritraSiteStatusListResp is described in the label. A
                // good read empties the label again.
                lblStatus.Text = SiteControlReply.Describe(reply);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReadSiteStatus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
