using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Util;
using SytaDor.Xri;
using Trident;

namespace SollaTra.XRI.Log.CallLog
{
    /// <summary>
    /// The XRI's call log window, opened to view the log or (isExport) to export it. When shown it
    /// downloads the call log, an XML file of Call elements, e.g.
    /// &lt;XriCallLog&gt;&lt;Call Time="2026-01-01T08:00:00Z" Caller="1001" Callee="sip:200"
    /// Duration="35" /&gt;&lt;/XriCallLog&gt; (Time an xs:dateTime, Duration in seconds), and lists
    /// the calls; to export it then asks for a file and writes them there, comma-separated.
    /// </summary>
    public partial class XRICallLog : Form
    {

        private MelderiaNetConnection selConn;
        private bool isExport;

        /// <summary>
        /// Set by the download, read on the GUI thread once it has ended.
        /// </summary>
        private MelderiaNetMsg reply;
        private List<string[]> calls;

        public XRICallLog(MelderiaNetConnection selConn, bool isExport)
        {
            InitializeComponent();
            this.selConn = selConn;
            this.isExport = isExport;
        }

        private void XRICallLog_Shown(object sender, EventArgs e)
        {
            lblStatus.Text = Translator.Lang.GetString("@Xri_CallLog_KEY_1");
            // A form closed before the download ends has no window left: BeginInvoke then throws
            // in the task and nothing is shown.
            Task.Factory.StartNew(() =>
            {
                DownloadCalls();
                BeginInvoke((MethodInvoker)ShowCalls);
            });
        }

        private void DownloadCalls()
        {
            using (TempFile logFile = SiteFileDownload.Download(selConn.Con, new CyritraXriCallLogRequest(), out reply))
            {
                if (logFile != null)
                {
                    calls = ReadCalls(logFile.FilePath);
                }
            }
        }

        /// <summary>
        /// The calls as the list shows them; null when the file is no call log.
        /// </summary>
        private static List<string[]> ReadCalls(string filePath)
        {
            try
            {
                XDocument xDocument;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(filePath, readerSettings))
                {
                    xDocument = XDocument.Load(reader);
                }

                return xDocument.Root.Elements("Call").Select(call => new[]
                {
                    XmlConvert.ToDateTime((string)call.Attribute("Time"), XmlDateTimeSerializationMode.Local).ToString(CsvFile.DATE_FORMAT, CultureInfo.InvariantCulture),
                    (string)call.Attribute("Caller"),
                    (string)call.Attribute("Callee"),
                    DateTimeHelper.GetElapsedTimeString(TimeSpan.FromSeconds((int)call.Attribute("Duration")))
                }).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void ShowCalls()
        {
            if (calls == null)
            {
                bool isRefused = CPFormsControlsLib.SiteControlReply.IsNoPrivilege(reply);
                lblStatus.Text = Translator.Lang.GetString(isRefused ? "@Xri_CallLog_KEY_2" : "@Xri_CallLog_KEY_3");
                return;
            }

            foreach (string[] call in calls)
            {
                lvCallLog.Items.Add(new ListViewItem(call));
            }
            lblStatus.Text = string.Format(Translator.Lang.GetString("@Xri_CallLog_KEY_4"), calls.Count);

            if (isExport)
            {
                Export();
            }
        }

        private void Export()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.FileName = "CallLog_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + ".csv";
                saveFileDialog.Filter = Translator.Lang.GetString("@Xri_CallLog_KEY_5") + " (*.csv)|*.csv";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string[] header = lvCallLog.Columns.Cast<ColumnHeader>().Select(column => column.Text).ToArray();
                    CsvFile.Write(saveFileDialog.FileName, new[] { header }.Concat(calls));
                    lblStatus.Text = string.Format(Translator.Lang.GetString("@Xri_CallLog_KEY_6"), saveFileDialog.FileName);
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
