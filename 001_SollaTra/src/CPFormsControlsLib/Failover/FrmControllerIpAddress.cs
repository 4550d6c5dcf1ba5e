using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.Failover
{
    /// <summary>
    /// The site controller's network addresses (Network > Settings). It opens empty until its
    /// job fills it.
    /// </summary>
    public class FrmControllerIpAddress : Form
    {
        /// <summary>
        /// True when a saved address needs the site to be reconnected.
        /// </summary>
        public bool disconnect;

        private readonly MelderiaConnection connection;

        public FrmControllerIpAddress(MelderiaConnection connection)
        {
            this.connection = connection;
        }
    }
}
