/*
 * Fetches the site's event log on a worker task and shows it on the GUI thread. The task asks for
 * the event count, downloads the log when the site has events, converts it with
 * MelderiaEvLgMultiFileConverter and decodes each event into a row. It then queues ShowEvents
 * through BeginInvoke, which fills the list view or reports the failure. The task writes the
 * fields reply and events, and ShowEvents reads them only after the task has finished with them.
 * Export writes a header and every row to a CSV file, raising UploadDownloadStateChange before and
 * after the write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;
using SytaDor.EventLog;
using SytaDor.Util;
using Trident;

namespace CPFormsControlsLib.EventLogViewer
{
    /// <summary>
    /// The site's event log (Logs > Event Logs). When shown it asks how many events the site
    /// holds, downloads the log (a multi-file of event log files that the controller's firmware
    /// versions wrote), converts it to the latest encoder version and shows the events, which
    /// Export writes to a comma-separated file.
    /// </summary>
    public partial class NewEventViewer : Form, IUploadDownload
    {

        private readonly MelderiaNetConnection netConnection;
        private readonly string outputPath;
        private readonly string tempPath;

        /// <summary>
        /// Set by the download, read on the GUI thread once it has ended.
        /// </summary>
        private MelderiaNetMsg reply;
        /// <summary>
        /// Null means no reply with the event count, no downloaded file, or a failed conversion. An
        /// empty list means the site holds no events.
        /// </summary>
        private List<EventLogDisplayItem> events;

        public NewEventViewer(MelderiaNetConnection netConnection, string outputPath, string tempPath)
        {
            InitializeComponent();
            this.netConnection = netConnection;
            this.outputPath = outputPath;
            this.tempPath = tempPath;
        }

        /// <summary>
        /// Raised with EVENT_LOG_EXPORT, true before the CSV write and false after it.
        /// </summary>
        public event EventHandler<UploadDownloadStateChangedEventArgs> UploadDownloadStateChange;

        private void NewEventViewer_Shown(object sender, EventArgs e)
        {
            lblStatus.Text = Translator.Lang.GetString("@NewEventViewer_KEY_1");
            // A form closed before the download ends has no window left: BeginInvoke then throws
            // in the task and nothing is shown.
            Task.Factory.StartNew(() =>
            {
                DownloadEvents();
                BeginInvoke((MethodInvoker)ShowEvents);
            });
        }

        private void DownloadEvents()
        {
            MelderiaConnection connection = netConnection.Con;
            // The download below overwrites reply, so ShowEvents judges refusal by the last
            // request made.
            reply = new CyritraTrans(connection).SendWait(new CyritraEventLogInfo());
            CyritraEventLogInfoResp info = reply as CyritraEventLogInfoResp;
            if (info == null)
            {
                return;
            }
            // With no events the download is skipped and the empty list still shows a count of 0
            // and enables Export, which then writes only the header.
            if (info.Count == 0)
            {
                events = new List<EventLogDisplayItem>();
                return;
            }

            using (TempFile logFile = SiteFileDownload.Download(connection, new CyritraEventLogGet(), out reply))
            {
                // A download without a file leaves events null, so ShowEvents reports the failure.
                if (logFile != null)
                {
                    events = ConvertEvents(logFile.FilePath);
                }
            }
        }

        /// <summary>
        /// The events of the downloaded multi-file, oldest file first; null when it cannot be
        /// converted.
        /// </summary>
        private static List<EventLogDisplayItem> ConvertEvents(string logFilePath)
        {
            MelderiaEvLgMultiFileConverter converter = new MelderiaEvLgMultiFileConverter();
            using (ManualResetEventSlim ended = new ManualResetEventSlim())
            {
                // The handler is attached before Start, so an end raised during Start is not
                // missed, and Wait blocks the worker task until then.
                converter.FileConversionEndedEvent += (sender, e) => ended.Set();
                converter.Start(logFilePath);
                ended.Wait();
            }

            // The converter's output file is disposed whether or not the conversion succeeded.
            using (TempFile converted = converter.OutputTempFile)
            {
                if (converter.ConversionState != EvLgConversionStates.SUCCESS)
                {
                    return null;
                }

                List<EventLogDisplayItem> items = new List<EventLogDisplayItem>();
                using (FileStream input = new FileStream(converted.FilePath, FileMode.Open, FileAccess.Read))
                {
                    MelderiaEventFactory parser = MelderiaEventFactoryFactory.GetEventParser(input);
                    // DecodeEvent must move the stream forward for this loop to end. A null event
                    // is skipped and does not stop the loop.
                    while (input.Position < input.Length)
                    {
                        MelderiaEvent melderiaEvent = parser.DecodeEvent(input);
                        if (melderiaEvent != null)
                        {
                            items.Add(new EventLogDisplayItem(DateTimeHelper.JavaTimeToDateTime(melderiaEvent.TimeStamp), melderiaEvent.Title, melderiaEvent.Details));
                        }
                    }
                }
                return items;
            }
        }

        private void ShowEvents()
        {
            if (events == null)
            {
                // IsNoPrivilege picks between the access-refused text and the general failure
                // text.
                bool isRefused = SiteControlReply.IsNoPrivilege(reply);
                lblStatus.Text = Translator.Lang.GetString(isRefused ? "@NewEventViewer_KEY_2" : "@NewEventViewer_KEY_3");
                return;
            }

            foreach (EventLogDisplayItem item in events)
            {
                lvEvents.Items.Add(new ListViewItem(item.ToTexts()));
            }
            lblStatus.Text = string.Format(Translator.Lang.GetString("@NewEventViewer_KEY_4"), events.Count);
            btnExport.Enabled = true;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The folder is created so the dialog can open in it; an existing folder is left as it
            // is.
            Directory.CreateDirectory(outputPath);
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.InitialDirectory = outputPath;
                saveFileDialog.FileName = "EventLog_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + ".csv";
                saveFileDialog.Filter = Translator.Lang.GetString("@NewEventViewer_KEY_5") + " (*.csv)|*.csv";
                // Cancelling the dialog writes nothing and leaves the status text unchanged.
                if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                RaiseUploadDownloadStateChange(true);
                // The header takes the column texts in display order, which matches ToTexts: time,
                // event type, details.
                string[] header = lvEvents.Columns.Cast<ColumnHeader>().Select(column => column.Text).ToArray();
                CsvFile.Write(saveFileDialog.FileName, new[] { header }.Concat(events.Select(item => item.ToTexts())));
                RaiseUploadDownloadStateChange(false);
                lblStatus.Text = string.Format(Translator.Lang.GetString("@NewEventViewer_KEY_6"), saveFileDialog.FileName);
            }
        }

        private void RaiseUploadDownloadStateChange(bool isExporting)
        {
            EventHandler<UploadDownloadStateChangedEventArgs> handler = UploadDownloadStateChange;
            if (handler != null)
            {
                handler(this, new UploadDownloadStateChangedEventArgs(UploadDownloadType.EVENT_LOG_EXPORT, isExporting));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
