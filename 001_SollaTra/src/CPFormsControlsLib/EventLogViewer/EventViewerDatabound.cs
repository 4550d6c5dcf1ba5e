using System.Windows.Forms;
using SytaDor.Connections;
using SytaDor.UserRole;

namespace CPFormsControlsLib.EventLogViewer
{
    /// <summary>
    /// An event log shown through an adapter that turns the downloaded file into rows (XRI
    /// Log > Event Log). It opens empty until the logs job fills it.
    /// </summary>
    public class EventViewerDatabound : Form
    {
        private readonly MelderiaConnection connection;
        private readonly UserRolesEnum userRole;
        private readonly EventLogAdapter adapter;
        private readonly string outputPath;

        public EventViewerDatabound(MelderiaConnection connection, UserRolesEnum userRole, EventLogAdapter adapter, string outputPath)
        {
            this.connection = connection;
            this.userRole = userRole;
            this.adapter = adapter;
            this.outputPath = outputPath;
        }
    }
}
