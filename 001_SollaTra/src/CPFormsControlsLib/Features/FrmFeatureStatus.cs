using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Features.Disconnected;
using SytaDor.UserRole;

namespace CPFormsControlsLib.Features
{
    /// <summary>
    /// The features of a device (Settings > Features): of the connected site, or, offline, of the
    /// devices kept in the device info cache. It opens empty until its job fills it.
    /// </summary>
    public class FrmFeatureStatus : Form
    {
        private readonly CpDeviceInfoCache deviceInfoCache;
        private readonly UserRolesEnum userRole;
        private readonly MelderiaConfig configuration;
        private readonly string outputFolder;

        public FrmFeatureStatus(CpDeviceInfoCache deviceInfoCache)
        {
            this.deviceInfoCache = deviceInfoCache;
        }

        public FrmFeatureStatus(MelderiaConnection connection, UserRolesEnum userRole, MelderiaConfig configuration, string outputFolder)
        {
            Connection = connection;
            this.userRole = userRole;
            this.configuration = configuration;
            this.outputFolder = outputFolder;
        }

        /// <summary>
        /// Null when the window shows the cached devices.
        /// </summary>
        public MelderiaConnection Connection { get; private set; }

        /// <summary>
        /// True when a change made in the window needs the site to be reconnected.
        /// </summary>
        public bool IsDisconnectRequired { get; private set; }
    }
}
