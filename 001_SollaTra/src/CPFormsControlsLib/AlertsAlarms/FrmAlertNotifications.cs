using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.AlertsAlarms
{
    /// <summary>
    /// Who is notified of the site's faults (Fault > Notification). It opens empty until the alerts
    /// job fills it.
    /// </summary>
    public class FrmAlertNotifications : Form
    {
        private readonly MelderiaNetConnection netConnection;

        public FrmAlertNotifications(MelderiaNetConnection netConnection)
        {
            this.netConnection = netConnection;
        }
    }
}
