using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.SiteStatus
{
    /// <summary>
    /// The status of the site (Site Control > Status). It opens empty until the site control job
    /// fills it.
    /// </summary>
    public class FrmSiteStatus : Form
    {
        private readonly MelderiaConnection connection;

        public FrmSiteStatus(MelderiaConnection connection)
        {
            this.connection = connection;
        }
    }
}
