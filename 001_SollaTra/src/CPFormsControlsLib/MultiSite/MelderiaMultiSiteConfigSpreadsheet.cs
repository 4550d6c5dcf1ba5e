using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.MultiSite
{
    /// <summary>
    /// The site's multi-site table (Settings > Multi-Site). It opens empty until the sites job
    /// fills it.
    /// </summary>
    public class MelderiaMultiSiteConfigSpreadsheet : Form
    {
        private readonly MelderiaNetConnection netConnection;

        public MelderiaMultiSiteConfigSpreadsheet(MelderiaNetConnection netConnection)
        {
            this.netConnection = netConnection;
        }
    }
}
