using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Util;

namespace CPFormsControlsLib.AirLog
{
    /// <summary>
    /// Downloads the site's air-time log into a new file under the program's folder (Logs > Air
    /// Time Logs) and shows the calls it holds. Save as keeps the log as the controller sends it,
    /// Export writes it as comma-separated text.
    /// </summary>
    public partial class AirLogger : Form
    {
        private const string AIR_LOG_SUBFOLDER = "Air Time Log Files";

        private readonly MelderiaConnection connection;
        private readonly string outputPath;

        public AirLogger(MelderiaConnection connection, string outputPath)
        {
            InitializeComponent();
            this.connection = connection;
            this.outputPath = outputPath;
        }

        /// <summary>
        /// Downloads the log and stores it in a new file, exported when isExport is true, saved as
        /// it is otherwise. When no log comes the user is told and the form is disposed.
        /// </summary>
        public void AirLoggerSave(bool isExport)
        {
            MelderiaNetMsg reply = new CyritraTrans(connection).SendWait(new CyritraAirLoggerGet());
            CyritraAirLoggerReturn airLog = reply as CyritraAirLoggerReturn;
            if (airLog == null)
            {
                bool isRefused = SiteControlReply.IsNoPrivilege(reply);
                MessageBox.Show(Translator.Lang.GetString(isRefused ? "@AirLogger_KEY_1" : "@AirLogger_KEY_2"));
                Dispose();
                return;
            }

            List<string[]> rows = new List<string[]>();
            MemoryStream log = new MemoryStream(airLog.Log);
            while (log.Position < log.Length)
            {
                MelderiaAirLogRecord record = new MelderiaAirLogRecord();
                record.Decode(log);
                string[] row =
                {
                    DateTimeHelper.JavaTimeToDateTime(record.StartTime).ToString(CsvFile.DATE_FORMAT, CultureInfo.InvariantCulture),
                    record.SourceId.ToString(CultureInfo.InvariantCulture),
                    record.TargetId.ToString(CultureInfo.InvariantCulture),
                    DateTimeHelper.GetElapsedTimeString(TimeSpan.FromMilliseconds(record.DurationMs))
                };
                rows.Add(row);
                lvRecords.Items.Add(new ListViewItem(row));
            }

            string folder = Path.Combine(outputPath, AIR_LOG_SUBFOLDER);
            Directory.CreateDirectory(folder);
            string fileName = Path.Combine(folder, "AirTimeLog_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + (isExport ? ".csv" : ".bin"));
            if (isExport)
            {
                string[] header = lvRecords.Columns.Cast<ColumnHeader>().Select(column => column.Text).ToArray();
                CsvFile.Write(fileName, new[] { header }.Concat(rows));
            }
            else
            {
                File.WriteAllBytes(fileName, airLog.Log);
            }
            tbFile.Text = fileName;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
