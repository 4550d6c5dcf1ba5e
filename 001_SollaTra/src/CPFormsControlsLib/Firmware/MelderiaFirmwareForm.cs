using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.Firmware
{
    /// <summary>
    /// Picks the firmware the site controller is upgraded to (Site Control > Firmware). It opens
    /// empty until its job fills it.
    /// </summary>
    public class MelderiaFirmwareForm : Form
    {
        private readonly MelderiaNetConnection netConnection;

        public MelderiaFirmwareForm(MelderiaNetConnection netConnection)
        {
            this.netConnection = netConnection;
        }

        /// <summary>
        /// True when the window closed with an upgrade to run, from FirmwareUpgradeFileName.
        /// </summary>
        public bool IsFirmwareUpgrade { get; private set; }

        public string FirmwareUpgradeFileName { get; private set; }
    }
}
