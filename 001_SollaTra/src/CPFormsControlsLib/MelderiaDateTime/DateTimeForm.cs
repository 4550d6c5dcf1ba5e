using System.Windows.Forms;
using SytaDor.Connections;
using SytaDor.Failover;

namespace CPFormsControlsLib.MelderiaDateTime
{
    /// <summary>
    /// The site's date and time (Settings > Date/Time). It opens empty until its job fills it.
    /// </summary>
    public class DateTimeForm : Form
    {
        private readonly MelderiaNetConnection netConnection;
        private readonly FailoverState controllerState;

        public DateTimeForm(MelderiaNetConnection netConnection, FailoverState controllerState)
        {
            this.netConnection = netConnection;
            this.controllerState = controllerState;
            Connection = netConnection.Con;
        }

        public MelderiaConnection Connection { get; private set; }

        /// <summary>
        /// True when a saved change needs the site to be reconnected.
        /// </summary>
        public bool DisconnectNeeded { get; private set; }
    }
}
