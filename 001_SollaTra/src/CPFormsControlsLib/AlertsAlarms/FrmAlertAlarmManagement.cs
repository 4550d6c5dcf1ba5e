using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.AlertsAlarms
{
    /// <summary>
    /// The site's fault and alarm management (Fault > Management). It opens empty until the alerts
    /// job fills it.
    /// </summary>
    public class FrmAlertAlarmManagement : Form
    {
        private readonly MelderiaNetConnection netConnection;

        public FrmAlertAlarmManagement(MelderiaNetConnection netConnection)
        {
            this.netConnection = netConnection;
        }
    }
}
