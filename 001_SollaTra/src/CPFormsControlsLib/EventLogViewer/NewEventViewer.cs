using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.EventLogViewer
{
    /// <summary>
    /// The site's event log (Logs > Event Logs). It opens empty until the logs job fills it.
    /// </summary>
    public class NewEventViewer : Form
    {
        private readonly MelderiaNetConnection netConnection;
        private readonly string outputPath;
        private readonly string tempPath;

        public NewEventViewer(MelderiaNetConnection netConnection, string outputPath, string tempPath)
        {
            this.netConnection = netConnection;
            this.outputPath = outputPath;
            this.tempPath = tempPath;
        }
    }
}
