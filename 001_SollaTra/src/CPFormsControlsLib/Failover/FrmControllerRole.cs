using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.Failover
{
    /// <summary>
    /// The site controller's failover role (Settings > Controller Role). It opens empty until its
    /// job fills it.
    /// </summary>
    public class FrmControllerRole : Form
    {
        private readonly MelderiaConnection connection;

        public FrmControllerRole(MelderiaConnection connection)
        {
            this.connection = connection;
        }
    }
}
