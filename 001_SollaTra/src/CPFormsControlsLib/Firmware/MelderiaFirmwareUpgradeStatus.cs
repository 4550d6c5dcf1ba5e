using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;

namespace CPFormsControlsLib.Firmware
{
    /// <summary>
    /// Runs a firmware upgrade of the site controller and shows its progress. It opens empty until
    /// its job fills it.
    /// </summary>
    public class MelderiaFirmwareUpgradeStatus : Form
    {
        private readonly MelderiaConnection connection;
        private readonly string firmwareFileName;
        private readonly MelderiaConfig configuration;
        private readonly bool isOsUpgrade;

        public MelderiaFirmwareUpgradeStatus(MelderiaConnection connection, string firmwareFileName, MelderiaConfig configuration, bool isOsUpgrade)
        {
            this.connection = connection;
            this.firmwareFileName = firmwareFileName;
            this.configuration = configuration;
            this.isOsUpgrade = isOsUpgrade;
        }

        public bool IsUpgradeSuccessful { get; private set; }
    }
}
