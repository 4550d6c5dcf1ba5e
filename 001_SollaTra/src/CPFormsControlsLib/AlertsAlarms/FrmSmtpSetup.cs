using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.AlertsAlarms
{
    /// <summary>
    /// The mail server the site sends its fault notifications through (Fault > SMTP). It opens
    /// empty until the alerts job fills it.
    /// </summary>
    public class FrmSmtpSetup : Form
    {
        private readonly MelderiaConnection connection;

        public FrmSmtpSetup(MelderiaConnection connection)
        {
            this.connection = connection;
        }
    }
}
