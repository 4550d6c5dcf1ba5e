/*
 * Checks one user id against a site and lists the findings as pairs of a translated check and its
 * result. A Check click sends CyritraUserStatus and then CyritraFindUserRequest over one
 * CyritraTrans on the connection's Con, adding rows after each answer. A refusal from either
 * request stops the run through RefusalMessage.
 */
using System;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;

namespace CPFormsControlsLib.UserHealthTool
{
    /// <summary>
    /// The health of one user on a site (Site Control > User Health): registered, enabled, and the
    /// site the user is on.
    /// </summary>
    public partial class UserHealthTool : Form
    {
        private readonly MelderiaNetConnection netConnection;
        /// <summary>
        /// The site the form was opened for. It is added to the title and compared with the site
        /// the user is found on.
        /// </summary>
        private readonly int siteNumber;

        public UserHealthTool(MelderiaNetConnection netConnection, int siteNumber)
        {
            InitializeComponent();
            this.netConnection = netConnection;
            this.siteNumber = siteNumber;
            Text += " " + siteNumber;
        }

        /// <summary>
        /// The controller answers CyritraUserStatus for a registered user and refuses it (a NAK
        /// other than no privilege) for an unknown one.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            lvResults.Items.Clear();
            // Text that parses is used before Value, which can lag behind the box, and it is not
            // held to the 1 to 9999999 range.
            int userId = int.TryParse(nudUserId.Text, out int typedId) ? typedId : (int)nudUserId.Value;
            CyritraTrans trans = new CyritraTrans(netConnection.Con);
            MelderiaNetMsg reply = trans.SendWait(new CyritraUserStatus { UserID = userId });
            CyritraUserStatus status = reply as CyritraUserStatus;
            CyritraNak nak = reply as CyritraNak;
            // The check goes on with a status, or with a NAK other than no privilege, which reads
            // as an unknown user. A no-privilege NAK or any other reply is shown as a refusal and
            // leaves the list empty.
            if (status == null && (nak == null || SiteControlReply.IsNoPrivilege(nak)))
            {
                RefusalMessage.Show(this, reply);
                return;
            }
            AddResult("@UserHealthTool_KEY_1", YesNo(status != null));
            if (status != null)
            {
                // The enabled row is added only when a status came back, so an unknown user gets
                // no enabled row.
                AddResult("@UserHealthTool_KEY_2", YesNo(!status.RecordDisabled));
            }

            // The site is asked for even when the user is not registered. If this request is
            // refused, the rows already added stay in the list.
            reply = trans.SendWait(new CyritraFindUserRequest { UserId = userId });
            CyritraFindUserResponse found = reply as CyritraFindUserResponse;
            if (found == null)
            {
                RefusalMessage.Show(this, reply);
                return;
            }
            string site;
            // The form's own site is tested before zero, so a found site equal to siteNumber
            // always reads as this site, even when both are 0.
            if (found.SiteNumber == siteNumber)
            {
                site = Translator.Lang.GetString("@UserHealthTool_KEY_4");
            }
            else if (found.SiteNumber == 0)
            {
                site = Translator.Lang.GetString("@UserHealthTool_KEY_5");
            }
            else
            {
                site = Translator.Lang.GetString("@UserHealthTool_KEY_6") + " " + found.SiteNumber;
            }
            AddResult("@UserHealthTool_KEY_3", site);
        }

        private void AddResult(string checkKey, string result)
        {
            lvResults.Items.Add(new ListViewItem(new[] { Translator.Lang.GetString(checkKey), result }));
        }

        private static string YesNo(bool isYes)
        {
            return Translator.Lang.GetString(isYes ? "@UserHealthTool_KEY_7" : "@UserHealthTool_KEY_8");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
