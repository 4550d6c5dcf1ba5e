using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.SiteStatus
{
    /// <summary>
    /// Finds where a user is on the site (Site Control > Find User). It opens empty until the
    /// site control job fills it.
    /// </summary>
    public class FrmFindUser : Form
    {
        private readonly MelderiaConnection connection;

        public FrmFindUser(MelderiaConnection connection)
        {
            this.connection = connection;
        }
    }
}
