using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CPFormsControlsLib.AirLog;
using CPFormsControlsLib.EventLogViewer;
using SollaTra.XRI.Log.CallLog;
using SollaTra.XRI.Log.EventLog;
using SytaDor;
using SytaDor.Connections;
using SytaDor.EventLog;
using SytaDor.UserRole;
using SytaDor.Util;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    /// <summary>
    /// These tests share the "Main window" collection with the other window tests, so no two
    /// windows run at the same time.
    /// </summary>
    [Collection("Main window")]
    public class LogsTests
    {
        [Fact]
        public void AirTimeLogExportHoldsTheSitesCallsUntilTheLogsAreCleared()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                string[] lines = ExportAirLog(conn);
                // One header line plus one line per air log entry.
                Assert.Equal(1 + standIn.State.AirLog.Count, lines.Length);
                // The fourth line is the third call, compared on every field after the first.
                Assert.Equal(new[] { "1003", "1001", "00:01:01" }, lines[3].Split(',').Skip(1));

                // Clearing must be acknowledged, after which only the header line is exported.
                Assert.IsType<CyritraAck>(new CyritraTrans(conn.Con).SendWait(new CyritraAirLoggerClear()));
                Assert.Single(ExportAirLog(conn));
            }
        }

        [Fact]
        public void EventLogViewerShowsTheEventsOfEveryFileOfTheControllersLog()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                string[][] rows = ShowUntilFilled(() => new NewEventViewer(conn, Path.GetTempPath(), Path.GetTempPath()), "lvEvents", form =>
                    ((ListView)form).Items.Cast<ListViewItem>().Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()).ToArray());

                // Events from before and after the upgrade must appear in that order, one row
                // each.
                MelderiaEvent[] sent = standIn.State.EventsBeforeUpgrade.Concat(standIn.State.EventsAfterUpgrade).ToArray();
                // Each row is matched on its first three cells: the time, formatted to the second,
                // then the title, then the details.
                Assert.Equal(sent.Select(e => DateTimeHelper.JavaTimeToDateTime(e.TimeStamp).ToString("yyyy-MM-dd HH:mm:ss") + e.Title + e.Details),
                    rows.Select(row => row[0] + row[1] + row[2]));
            }
        }

        [Fact]
        public void XriEventLogViewerShowsARowForEachRecordOfTheSitesXml()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                MelderiaNetConnection conn = standIn.Connect();
                string[][] rows = ShowUntilFilled(() => new EventViewerDatabound(conn.Con, UserRolesEnum.ADMIN, new EventLogAdapterXri(), Path.GetTempPath()), "dgvEvents", grid =>
                    ((DataGridView)grid).Rows.Cast<DataGridViewRow>().Select(row => row.Cells.Cast<DataGridViewCell>().Select(cell => cell.FormattedValue.ToString()).ToArray()).ToArray());

                // One grid row for each element of the XRI event log.
                Assert.Equal(standIn.State.XriEventLog.Elements().Count(), rows.Length);
                Assert.Equal("Caller: 1001, Callee: sip:200, Reason: Busy", rows.Single(row => row[1] == "@XriEventLogCallFailedEvent")[2]);
            }
        }

        [Fact]
        public void XriCallLogListsTheSitesCalls()
        {
            using (StandIn standIn = new StandIn(isXri: true))
            {
                MelderiaNetConnection conn = standIn.Connect();
                string[][] rows = ShowUntilFilled(() => new XRICallLog(conn, false), "lvCallLog", list =>
                    ((ListView)list).Items.Cast<ListViewItem>().Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()).ToArray());

                Assert.Equal(new[] { "1001", "sip:201", "1003" }, rows.Select(row => row[1]));
                Assert.Equal(new[] { "sip:200", "00:00:35" }, rows[0].Skip(2));
            }
        }

        /// <summary>
        /// Exports the air-time log as the Logs menu does, into a new program folder, and gives
        /// the lines of the file written there.
        /// </summary>
        private static string[] ExportAirLog(MelderiaNetConnection conn)
        {
            // A folder named by a new Guid, so no earlier export can be read back by mistake.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                using (AirLogger airLogger = new AirLogger(conn.Con, folder))
                {
                    airLogger.AirLoggerSave(true);
                    // Saving must leave the logger usable; it is disposed only when the using
                    // block ends.
                    Assert.False(airLogger.IsDisposed);
                }
                // Exactly one CSV file, at any depth under the folder, must have been written.
                return File.ReadAllLines(Directory.GetFiles(folder, "*.csv", SearchOption.AllDirectories).Single());
            }
            finally
            {
                // The folder is removed with its contents even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Shows the form on a thread of its own until its control of that name has rows, and
        /// gives them.
        /// </summary>
        private static string[][] ShowUntilFilled(Func<Form> createForm, string controlName, Func<Control, string[][]> readRows)
        {
            // Starts empty, so rows that were never read still give a non-null result.
            string[][] rows = new string[0][];
            // Each check stores the rows it read, so the last read, the one that found rows, is
            // returned. PumpUntil keeps the window handling messages meanwhile, so its loading can
            // finish.
            RunWindow(createForm(), form => PumpUntil(() => (rows = readRows(form.Controls.Find(controlName, true).Single())).Length > 0, "rows shown"));
            return rows;
        }
    }
}
