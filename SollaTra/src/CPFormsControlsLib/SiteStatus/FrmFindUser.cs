/*
 * Asks the connected site which site a user id is on and shows the answer in one label. Each Find
 * click clears the label, sends a CyritraFindUserRequest and waits for the reply. A
 * CyritraFindUserResponse fills the label, and any other reply goes to RefusalMessage.
 */
using System;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;

namespace CPFormsControlsLib.SiteStatus
{
    /// <summary>
    /// Finds the site a user is on (Site Control > Find User).
    /// </summary>
    public partial class FrmFindUser : Form
    {
        private readonly MelderiaConnection connection;

        public FrmFindUser(MelderiaConnection connection)
        {
            InitializeComponent();
            this.connection = connection;
        }

        /// <summary>
        /// Site number 0 means the user is on no site.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            lblResult.Text = "";
            // Text that parses is used before Value, because Value can lag behind what is typed.
            // For example, "42" still in the box sends 42, even outside the 1 to 9999999 range,
            // while "abc" sends Value.
            MelderiaNetMsg reply = new CyritraTrans(connection).SendWait(new CyritraFindUserRequest { UserId = int.TryParse(nudUserId.Text, out int typedId) ? typedId : (int)nudUserId.Value });
            CyritraFindUserResponse response = reply as CyritraFindUserResponse;
            if (response == null)
            {
                RefusalMessage.Show(this, reply);
                return;
            }
            // A site number of 7 shows the first text followed by " 7". Zero, or any number below
            // it, shows the second text.
            lblResult.Text = response.SiteNumber > 0
                ? Translator.Lang.GetString("@FrmFindUser_KEY_1") + " " + response.SiteNumber
                : Translator.Lang.GetString("@FrmFindUser_KEY_2");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
