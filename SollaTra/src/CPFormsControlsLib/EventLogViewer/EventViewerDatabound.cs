using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;
using SytaDor.UserRole;
using Trident;

namespace CPFormsControlsLib.EventLogViewer
{
    /// <summary>
    /// An event log shown through an adapter that turns the downloaded file into rows (XRI
    /// Log > Event Log). When shown it downloads the site's event log, binds the adapter's rows
    /// to the grid, and Export writes them to a comma-separated file.
    /// </summary>
    public partial class EventViewerDatabound : Form
    {

        private readonly MelderiaConnection connection;
        private readonly UserRolesEnum userRole;
        private readonly EventLogAdapter adapter;
        private readonly string outputPath;

        /// <summary>
        /// Set by the download, read on the GUI thread once it has ended.
        /// </summary>
        private MelderiaNetMsg reply;
        private List<EventLogDisplayItem> rows;

        public EventViewerDatabound(MelderiaConnection connection, UserRolesEnum userRole, EventLogAdapter adapter, string outputPath)
        {
            InitializeComponent();
            this.connection = connection;
            this.userRole = userRole;
            this.adapter = adapter;
            this.outputPath = outputPath;
        }

        private void EventViewerDatabound_Shown(object sender, EventArgs e)
        {
            lblStatus.Text = Translator.Lang.GetString("@EventViewerDatabound_KEY_1");
            // A form closed before the download ends has no window left: BeginInvoke then throws
            // in the task and nothing is shown.
            Task.Factory.StartNew(() =>
            {
                DownloadRows();
                BeginInvoke((MethodInvoker)ShowRows);
            });
        }

        private void DownloadRows()
        {
            using (TempFile logFile = SiteFileDownload.Download(connection, new CyritraEventLogGet(), out reply))
            {
                if (logFile != null)
                {
                    bool isFileError;
                    List<EventLogDisplayItem> converted = adapter.ConvertData(logFile.FilePath, out isFileError);
                    rows = isFileError ? null : converted;
                }
            }
        }

        private void ShowRows()
        {
            if (rows == null)
            {
                bool isRefused = SiteControlReply.IsNoPrivilege(reply);
                lblStatus.Text = Translator.Lang.GetString(isRefused ? "@EventViewerDatabound_KEY_2" : "@EventViewerDatabound_KEY_3");
                return;
            }

            dgvEvents.AutoGenerateColumns = false;
            dgvEvents.DataSource = new BindingSource { DataSource = rows };
            lblStatus.Text = string.Format(Translator.Lang.GetString("@EventViewerDatabound_KEY_4"), rows.Count);
            btnExport.Enabled = true;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Directory.CreateDirectory(outputPath);
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.InitialDirectory = outputPath;
                saveFileDialog.FileName = "EventLog_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + ".csv";
                saveFileDialog.Filter = Translator.Lang.GetString("@EventViewerDatabound_KEY_5") + " (*.csv)|*.csv";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string[] header = dgvEvents.Columns.Cast<DataGridViewColumn>().Select(column => column.HeaderText).ToArray();
                    CsvFile.Write(saveFileDialog.FileName, new[] { header }.Concat(rows.Select(row => row.ToTexts())));
                    lblStatus.Text = string.Format(Translator.Lang.GetString("@EventViewerDatabound_KEY_6"), saveFileDialog.FileName);
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
