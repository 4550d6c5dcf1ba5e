using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.Backup
{
    /// <summary>
    /// Backs the site's configuration up to a file under the given folder and restores it
    /// (Settings > Backup). It opens empty until the backup job fills it.
    /// </summary>
    public class MelderiaBackup : Form
    {
        /// <summary>
        /// Becomes true once the site has accepted a restore, which takes effect after a reboot.
        /// </summary>
        public bool rebootNeeded;

        private readonly MelderiaNetConnection netConnection;
        private readonly string outputPath;

        public MelderiaBackup(MelderiaNetConnection netConnection, string outputPath)
        {
            this.netConnection = netConnection;
            this.outputPath = outputPath;
        }

        public MelderiaConnection Connection
        {
            get { return netConnection.Con; }
        }
    }
}
