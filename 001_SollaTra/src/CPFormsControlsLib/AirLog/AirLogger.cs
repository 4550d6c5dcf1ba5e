using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.AirLog
{
    /// <summary>
    /// Saves or exports the site's air-time log (Logs > Air Time Logs). It opens empty until the
    /// logs job fills it.
    /// </summary>
    public class AirLogger : Form
    {
        private readonly MelderiaConnection connection;
        private readonly string outputPath;

        public AirLogger(MelderiaConnection connection, string outputPath)
        {
            this.connection = connection;
            this.outputPath = outputPath;
        }

        /// <summary>
        /// Downloads the log and stores it in a file, exported when isExport is true, saved as it
        /// is otherwise. The logs job writes it.
        /// </summary>
        public void AirLoggerSave(bool isExport)
        {
        }
    }
}
