using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.Configuration
{
    /// <summary>
    /// The site's configuration (Settings > Configuration), with the advanced tab when the
    /// program was started with -ENABLEADVANCEDCONFIGTAB. It opens empty until the configuration
    /// job fills it.
    /// </summary>
    public class MelderiaConfigForm : Form
    {
        private readonly MelderiaNetConnection netConnection;
        private readonly bool isAdvancedTabShown;

        public MelderiaConfigForm(MelderiaNetConnection netConnection, bool isAdvancedTabShown)
        {
            this.netConnection = netConnection;
            this.isAdvancedTabShown = isAdvancedTabShown;
        }
    }
}
